/*
 * One step icon on the achievement detail screen. It shows a progress counter and either the
 * unlocked step sprite or a dimmed locked one. It is driven by the UpdateAchievementData
 * broadcast.
 */
using UnityEngine;

public class GUIIMAchievementIconStep : MonoBehaviour, IGUIComponent
{
	public GUIIMAchievements.AchievementStep step;
	
	public UISprite locked;
	public UISprite unlocked;
	public UILabel counter;
	
	public void InitializeGUIComponent()
	{
		counter = GetComponentInChildren<UILabel>();
	}

	public void UpdateAchievementData(GUIEventArgs e)
	{
		GUIIMAchievementArgs args = (GUIIMAchievementArgs)e;
        // Maps the step enum to index 0, 1 or 2 of steps and unlocked.
        if(step == GUIIMAchievements.AchievementStep.ZERO)
		{
			Show(0, args);
		}
		else if (step == GUIIMAchievements.AchievementStep.ONE)
		{
			Show(1, args);
		}
		else if (step == GUIIMAchievements.AchievementStep.TWO)
		{
			Show(2, args);
		}
		else
		{
			locked.spriteName = args.Achievement.ToString() + "LOCKED";
			locked.enabled = true;
			unlocked.enabled = false;
		}
    }
	
	private void Show(int i, GUIIMAchievementArgs _e)
	{
		GUIAchievementInfoAS ai = Singleton.GetAchievementInfo().GetAchievementInfo(_e.Achievement);
		// The counter is capped at the threshold: value 120 with step 100 shows 100/100, while
		// value 40 shows 40/100.
		if (Singleton.GetAchievementInfo().GetAchievementInfo(_e.Achievement).aXML.Value > ai.steps[i])
		{
			counter.text = ai.steps[i].ToString() + "/" + ai.steps[i].ToString();	
		}
		else
		{
			counter.text = Singleton.GetAchievementInfo().GetAchievementInfo(_e.Achievement).aXML.Value.ToString() + "/" + ai.steps[i].ToString();
		}
		
		// Unlocked steps show at full alpha; locked ones dim both sprite and counter to half.
		if(ai.aXML.unlocked[i])
		{
			unlocked.enabled = true;
			unlocked.spriteName = Singleton.GetAchievementInfo().GetAchievementInfo(_e.Achievement).GetTexture(step);
			locked.enabled = false;
			counter.alpha = 1f;
		}
		else
		{
			locked.enabled = true;
			locked.spriteName = Singleton.GetAchievementInfo().GetAchievementInfo(_e.Achievement).GetTextureLocked(step);
			locked.alpha = 0.5f;
			counter.alpha = 0.5f;
			unlocked.enabled = false;	
		}
	}
}
