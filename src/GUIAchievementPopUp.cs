/*
 * Shows achievement icons one at a time from a queue, each with a random sound, for two seconds
 * and then a quarter-second gap. Every Show first raises updateAchievments with GOLDDIGGER and 1,
 * so each popup counts toward that achievement. InitializeGUIComponent must run before Show, since
 * it creates the queue.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GUIAchievementPopUp : MonoBehaviour, IGUIComponent
{
    public event EventHandler<AchievementArgs> updateAchievments;
    
    public List<AudioClip> sounds;
    public UISprite icon;
    private Queue<GUIAchievementPopUpArgs> popUpQueue;
    private bool isPopping;

    public void InitializeGUIComponent()
    {
        icon.enabled = false;
        popUpQueue = new Queue<GUIAchievementPopUpArgs>();
        updateAchievments += (sender, args) => Singleton.GetAchievementInfo().UpdateAchievement(sender, args);
    }
	
	public void Show(GUIAchievementPopUpArgs info)
    {
		if (updateAchievments != null)
		{
			// If this unlocks a GOLDDIGGER step, Show re-enters and that popup is queued, and its
			// coroutine is started, before the one that caused it.
			updateAchievments(this, new AchievementArgs(GUIAchievementInfoCS.Achievement.GOLDDIGGER, 1));
		}
        popUpQueue.Enqueue(info);
        // A running coroutine drains entries added while it waits, so only one loop ever runs.
        if (!isPopping)
        {
            StartCoroutine(ShowPopUp());
        }
    }

    private IEnumerator ShowPopUp()
    {
        isPopping = true;

        while (popUpQueue.Count > 0)
        {
            GUIAchievementPopUpArgs info = popUpQueue.Dequeue();
            icon.spriteName = info.Step;
            icon.enabled = true;
            if (sounds != null && sounds.Count > 0)
            {
                // Random.Range with ints excludes the upper bound, so any clip can be picked.
                Singleton.GetAudioCS().PlayUnpitchedSound(sounds[UnityEngine.Random.Range(0, sounds.Count)]);
            }
            yield return new WaitForSeconds(2);
            icon.enabled = false;
            yield return new WaitForSeconds(0.25f);
        }

        isPopping = false;
    }
}
