/*
 * Button icon that records its transform and starting scale for GUI scaling. Sprite fetches the
 * UISprite on first access when it has not been assigned yet.
 */
using UnityEngine;

public class GUIButtonIcon : MonoBehaviour, IGUIComponent, IGUIScaleable
{
	#region IGUIComponent & IGUIScalable
		public Transform Trans { get; set; }
		public Vector3 OriginScale { get; set; }
	#endregion
	
	private UISprite sprite;
	public UISprite Sprite
	{
		get
		{
			if (sprite == null)
			{
				sprite = GetComponent<UISprite>();
			}
			return sprite;
		}

		set { sprite = value; }
	}

    public void InitializeGUIComponent()
    {
        Trans = transform;
        OriginScale = Trans.localScale;
		sprite = GetComponent<UISprite>();
	}
}
