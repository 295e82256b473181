/*
 * Gathers the per-achievement info components below this object, initializes them, and looks them
 * up by enum value. It also routes AchievementArgs score updates to the matching one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GUIAchievementInfoCS : MonoBehaviour, IInfo 
{
	public enum Achievement {SHOT, RAMM, ADRENALIN, BOTS, CLUSTER, IMMORTAL, NODAMAGE, NOOVERHEAT, PEACEMAKER, TROUBLEMAKER, COLLECTOR, GOLDDIGGER};
    
    public List<GUIAchievementInfoAS> achievmentInfos;

    public void InitializeInfo ()
    {
        // GetComponentsInChildren without an argument skips inactive children.
        achievmentInfos = new List<GUIAchievementInfoAS>(GetComponentsInChildren<GUIAchievementInfoAS>());
		achievmentInfos.ForEach(mi => mi.InitializeInfo());
    }

	public GUIAchievementInfoAS GetAchievementInfo(Achievement achievement)
	{
        // Returns null when no child has this achievement and throws when two do.
        return achievmentInfos.SingleOrDefault(mi => mi.achievement == achievement);
	}
	
	public void UpdateAchievement(object sender, AchievementArgs args)
	{
		// Throws if no child matches; this is the handler the popup subscribes in
		// InitializeGUIComponent.
		achievmentInfos.Single(i => i.achievement == args.Achievement).UpdateAchievement(args.Score);
	}
}
