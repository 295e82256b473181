/*
 * Tracks one achievement's three-step progress. InitializeInfo builds the sprite names and binds
 * the saved record. After that, UpdateAchievement adds to the stored value and unlocks at most one
 * step per call. Each unlock reports the name and new total through a JavaScript call to the
 * hosting page, then shows a popup whose icon GetTexture picks from the highest unlocked step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GUIAchievementInfoAS : MonoBehaviour, IInfo
{
    public AchievementXML aXML
    {
        get;
        private set;
    }
	
	public GUIAchievementInfoCS.Achievement achievement;
    /// <summary>
    /// Thresholds for steps 0, 1 and 2, indexed by step; every method here assumes three entries.
    /// </summary>
    public List<int> steps;
    
    public string achievementName;
    public string achievementDescription;
	
    public List<string> achievementTextures;
	public List<string> achievementTexturesLocked;
	
    public void UpdateAchievement(int value)
	{
		aXML.Value += value;
		
		// Checks from the highest step down and stops at the first match. With steps 10, 50, 100
		// and a jump from 0 to 60, only step 1 unlocks; step 0 unlocks on a later call, even one
		// adding 0.
		if (!aXML.unlocked[2] && aXML.Value >= steps[2])
		{
			// The flag is set before ShowPopUp, so GetTexture already returns this step's sprite
			// for the popup.
			aXML.unlocked[2] = true;
			Application.ExternalCall("kongregate.stats.submit", new object[]{achievementName,aXML.Value});
			ShowPopUp();
		}
		else if (!aXML.unlocked[1] && aXML.Value >= steps[1])
		{
			aXML.unlocked[1] = true;
			Application.ExternalCall("kongregate.stats.submit", new object[]{achievementName,aXML.Value});
			ShowPopUp();
		}
		else if (!aXML.unlocked[0] && aXML.Value >= steps[0])
		{
			aXML.unlocked[0] = true;
			Application.ExternalCall("kongregate.stats.submit", new object[]{achievementName,aXML.Value});
            ShowPopUp();
		}
	}
	
	private void ShowPopUp()
	{
        Singleton.GetGUICS().achievementPopup.Show(new GUIAchievementPopUpArgs(achievementName, GetTexture()));
	}
	
	/// <summary>
	/// Returns the sprite of the highest unlocked step, or the step 0 locked sprite when none is
	/// unlocked.
	/// </summary>
	public string GetTexture()
	{
		if (aXML.unlocked[2])
		{
			return achievementTextures[2];
		}
		else if (aXML.unlocked[1])
		{
			return achievementTextures[1];
		}
		else if (aXML.unlocked[0])
		{
			return achievementTextures[0];
		}
		else
		{
			return achievementTexturesLocked[0];
		}
	}
    
    public string GetTexture(GUIIMAchievements.AchievementStep step)
    {
        switch (step)
        {
            case GUIIMAchievements.AchievementStep.TWO:
                return achievementTextures[2];
            case GUIIMAchievements.AchievementStep.ONE:
                return achievementTextures[1];
            case GUIIMAchievements.AchievementStep.ZERO:
                return achievementTextures[0];
            default:
                return achievementTextures[0];
        }
    }
	
	public string GetTextureLocked(GUIIMAchievements.AchievementStep step)
	{
		switch (step)
		{
		case GUIIMAchievements.AchievementStep.TWO:
            return achievementTexturesLocked[2];
		case GUIIMAchievements.AchievementStep.ONE:
            return achievementTexturesLocked[1];
		case GUIIMAchievements.AchievementStep.ZERO:
            return achievementTexturesLocked[0];
		default:
			return achievementTextures[0];
		}
	}
	
    public void InitializeInfo ()
    {
        SetDefault();
		// Single throws unless the save holds exactly one record for this achievement.
		// InitializeInfo must run before any method reads aXML.
		aXML = Singleton.GetXMLAS().SaveGame.Achievements.Single(a => a.achievement == achievement);
    }
    
    private void SetDefault()
    {
        achievementTextures = new List<string>();
        achievementTexturesLocked = new List<string>();
        for (int i = 0; i < 3; i++)
        {
			// For SHOT this gives SHOT0 to SHOT2 and SHOT0LOCKED to SHOT2LOCKED, replacing any
			// lists set in the inspector; GUIIMAchievement detects locked state by the LOCKED
			// part.
			achievementTextures.Add(achievement.ToString() + i);
			achievementTexturesLocked.Add(achievement.ToString() + i + "LOCKED");
        }
    }
}
