/*
 * Base label that records its transform and starting scale for GUI scaling. It tints its UILabel
 * with the shared label color unless style is DONTCHANGE. GUIColors must have run Awake first.
 * mUILabel fetches the component lazily when unset.
 */
using UnityEngine;

public class GUILabel : MonoBehaviour, IGUIComponent, IGUIScaleable
{
	#region IGUIComponent & IGUIScalable
		public Transform Trans { get; set; }
		public Vector3 OriginScale { get; set; }
	#endregion
	
	public GUIColors.Style style;
	
	public UILabel uilabel;
	public UILabel mUILabel
	{
		get
		{
			if (uilabel == null)
			{
				uilabel = GetComponent<UILabel>();
			}
			return uilabel;
		}

		set { uilabel = value; }
	}

    public virtual void InitializeGUIComponent()
    {
        Trans = transform;
        OriginScale = Trans.localScale;
        mUILabel = gameObject.GetComponent<UILabel>();
		if (style != GUIColors.Style.DONTCHANGE)
		{
			mUILabel.color = GUIColors.GetLabelColor();
		}
    }
}
