/*
 * Achievement grid button that shows either its locked sprite at half alpha or its unlocked
 * sprite, and opens the detail state when clicked. It reads state from GUIAchievementInfoCS, so
 * that must be initialized first.
 */
using System;
using System.Linq;
using UnityEngine;

public class GUIIMAchievement : GUIStateButton
{
    public GUIAchievementInfoCS.Achievement achievement;
	public UISprite locked;
	public UISprite unlocked;

    public override void InitializeGUIComponent()
    {
		foreach(Transform child in GetComponentsInChildren<Transform>(true))
		{
			// Contains is case-sensitive, so a child named Unlocked does not match Locked.
			if (child.name.Contains("Locked"))
			{
				locked = child.GetComponent<UISprite>();
			}
			if (child.name.Contains("Unlocked"))
			{
				unlocked = child.GetComponent<UISprite>();
			}
		}
		
		string temp = Singleton.GetAchievementInfo().GetAchievementInfo(achievement).GetTexture();
		// GetTexture returns a LOCKED name only when no step of this achievement is unlocked.
		if (temp.Contains("LOCKED"))
		{
			unlocked.enabled = false;
			locked.spriteName = temp;
			locked.alpha = 0.5f;
		}
		else
		{
			locked.enabled = false;
			unlocked.spriteName = temp;
		}
	}

	protected override void OnClick()
	{
        // Score 0 is a placeholder; the detail screen reads only Achievement.
        TriggerEvent(new GUIIMAchievementArgs(GUICS.GUIState.ACHIEVEMENTS2, achievement, 0));
    }
}
