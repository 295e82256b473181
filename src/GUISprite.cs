/*
 * Base sprite that records its transform and starting scale for GUI scaling. It colors itself from
 * GUIColors by style: SELECTED uses the selected color, DEFAULT the default color, and DONTCHANGE
 * keeps its own.
 */
using UnityEngine;

public class GUISprite : MonoBehaviour, IGUIComponent, IGUIScaleable
{
	#region IGUIComponent & IGUIScalable
		public Transform Trans { get; set; }
		public Vector3 OriginScale { get; set; }
	#endregion
	
	public GUIColors.Style style;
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

    public virtual void InitializeGUIComponent()
    {
        Trans = transform;
        OriginScale = Trans.localScale;
		sprite = GetComponent<UISprite>();
		if (style != GUIColors.Style.DONTCHANGE)
		{
			sprite.color = GUIColors.GetButtonStyleColor(style);
		}
	}
}
