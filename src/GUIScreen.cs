/*
 * Base class for a GUI screen tied to one GUIState. SetActive switches lights for that state,
 * activates the object and then grows every IGUIScaleable child vertically; SetInactive shrinks
 * them before deactivating the object. InitializeGUIComponent must run first to collect the
 * scaleable components, or both scale loops exit at once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public abstract class GUIScreen : MonoBehaviour, IGUIComponent
{
	//===
	
	protected List<IGUIScaleable> scaleableComponents;
	[SerializeField] GUICS.GUIState mGUIState;
	
	//===
	
	public GUICS.GUIState GUIState
	{
		get
		{
			return mGUIState;
		}
		private set
		{
			mGUIState=value;
		}
	}
	

	#region IGUIComponent implementation

	public virtual void InitializeGUIComponent ()
	{
		scaleableComponents=InterfaceController.GetInterfaces<IGUIScaleable>(gameObject);
	}

	#endregion

	public virtual IEnumerator SetActive(GUIEventArgs e)
	{
		GUIIMCamera.SwitchLights(GUIState);
		gameObject.SetActive(true);
		
		yield return StartCoroutine(ScaleUp());
	}
	
	public virtual IEnumerator SetInactive()
	{
		yield return StartCoroutine(ScaleDown());

		gameObject.SetActive(false);
	}

	protected IEnumerator ScaleUp()
	{
        float scale = 0.0f;

		while(scale<1)
		{
            scale += UpdateController.unpausedRealtime * 4;

            // Clamped so the last frame lands exactly on the original height.
            if (scale > 1)
            {
                scale = 1;
            }

            if (scaleableComponents != null)
            {
                // Only y changes, as a fraction of each component's OriginScale; x and z keep
                // their current values.
                scaleableComponents.ForEach(s => s.Trans.localScale = new Vector3(s.Trans.localScale.x, s.OriginScale.y * scale, s.Trans.localScale.z));
            }
            else
            {
                break;
            }
			
			yield return null;
		}
	}

	protected IEnumerator ScaleDown()
	{
        float scale = 1f;


		while(scale>0)
		{
            // The same step of four times unpausedRealtime per frame as ScaleUp, run in reverse
            // from full height.
            scale -= UpdateController.unpausedRealtime * 4;

			if(scaleableComponents!=null)
			{
                scaleableComponents.ForEach(s => s.Trans.localScale = new Vector3(s.Trans.localScale.x, s.OriginScale.y * scale, s.Trans.localScale.z));
			}
			else
			{
				break;
			}
			
			yield return null;
		}
	}
}
