/*
 * Holds the inspector-chosen GUI colors and exposes them through static getters. Awake stores the
 * instance and a resolution factor. ExecuteInEditMode makes Awake run in the editor as well.
 * ApplyColors pushes the colors onto every NGUI button, label and sprite below this object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
public class GUIColors : MonoBehaviour
{
	public enum Style {DEFAULT, SELECTED, DONTCHANGE};

    #region Public Variables -------------------------------------------------------------------------------

    /// <summary>
    /// 480 divided by screen height, e.g. 0.5 on a 960-pixel-tall screen.
    /// </summary>
    public static float sScreenResolution; 
    /// <summary>
    /// Static getters read this instance, so they need Awake to have run first.
    /// </summary>
    public static GUIColors sGUIColors;
	
	public Color weapon;
	public Color weaponHighlight;
	public Color rechargeable;
	public Color rechargeableHighlight;
	public Color support;
	public Color supportHighlight;
	
	public Color buttonDefault;
	public Color buttonHover;
	public Color buttonSelected;
	
	public Color label;
	
    #endregion
	
	public void Awake()
	{
		sGUIColors = this;
		sScreenResolution = 480 / (float)Screen.height;
		// A sleepTimeout of -1 is Unity's never-sleep setting, keeping the device screen on.
		Screen.sleepTimeout = -1;
	}
	
	public static Color GetButtonDefaultColor()
	{
		return sGUIColors.buttonDefault;
	}
	
	/// <summary>
	/// SELECTED maps to buttonSelected; DEFAULT and DONTCHANGE both map to buttonDefault.
	/// </summary>
	public static Color GetButtonStyleColor(Style style)
	{
		if (style == Style.SELECTED)
		{
			return sGUIColors.buttonSelected;
		}
		else
		{
			return sGUIColors.buttonDefault;
		}
	}
	
	public static Color GetButtonSelectedColor()
	{
		return sGUIColors.buttonSelected;
	}
	
	public static Color GetButtonHoverColor()
	{
		return sGUIColors.buttonHover;
	}

	public static Color GetModuleCategoryColor(Module.ModuleCategory moduleCategory)
	{
		// Categories other than the three listed return Color.clear, which is fully transparent.
		Color c = Color.clear;
		switch (moduleCategory)
		{
		case Module.ModuleCategory.WEAPON:
			c = sGUIColors.weapon;
			break;
		case Module.ModuleCategory.RECHARGEABLE:
			c = sGUIColors.rechargeable;
			break;
		case Module.ModuleCategory.SUPPORT:
			c = sGUIColors.support;
			break;
		}
		return c;
	}
	
	public static Color GetModuleCategoryColorHighlighted(Module.ModuleCategory moduleCategory)
	{
		Color c = Color.clear;
		switch (moduleCategory)
		{
		case Module.ModuleCategory.WEAPON:
			c = sGUIColors.weaponHighlight;
			break;
		case Module.ModuleCategory.RECHARGEABLE:
			c = sGUIColors.rechargeableHighlight;
			break;
		case Module.ModuleCategory.SUPPORT:
			c = sGUIColors.supportHighlight;
			break;
		}
		return c;
	}

	public static Color GetLabelColor()
	{
		return sGUIColors.label;
	}

	/// <summary>
	/// Affects inactive children too only if GetComponentsInChildren includes them; without an
	/// argument it skips inactive ones.
	/// </summary>
	public void ApplyColors()
	{
		List<UIButton> buttons = new List<UIButton>(gameObject.GetComponentsInChildren<UIButton>());
		buttons.ForEach
		(
		    delegate(UIButton b) 
		    { 
		        b.defaultColor = buttonDefault;
		        b.pressed = buttonSelected;
		        b.hover = buttonHover;
		    }
		);

		List<UILabel> labels = new List<UILabel>(gameObject.GetComponentsInChildren<UILabel>());
		labels.ForEach(delegate(UILabel l) { l.color = label; });

		List<UISprite> sprites = new List<UISprite>(gameObject.GetComponentsInChildren<UISprite>());
		sprites.ForEach
		(
		 	delegate(UISprite s) 
		 	{ 
                // Only sprites named exactly Background_Sprite take the button color; every other
                // sprite takes the label color.
                if (s.name.Equals("Background_Sprite"))
                {
		 		    s.color = buttonDefault;
                }
                else
                {
                    s.color = label;
                }
		 	}
		);
	}
}
