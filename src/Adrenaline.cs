/*
 * Slows the game for a while: UseModule ramps Time.timeScale from 1 down to mSlowMotion, holds it,
 * then ramps it back to 1, with Recharge running alongside from the start.
 */
using System.Collections;
using UnityEngine;

public class Adrenaline : RechargableModule
{
	public float mNormalMotion;
	public float mSlowMotion;
	public float[] slowMotionUpgrades;
	public float[] durationUpgrade;
	
	public override void ResetModule()
	{
		Time.timeScale = 1f;
	}
	
	protected override IEnumerator UseModule()
	{
		UpdateAchievement(GUIAchievementInfoCS.Achievement.ADRENALIN);
		float t = 1f;
		// With r at 2, each ramp ends once the unpaused frames have added up to 0.5 of realTime.
		float r = 2f;
		StartCoroutine(Recharge());
		while (t > 0f) {
			if (!GUIIGPause.Pause) {
				t -= UpdateController.realTime * r;
				Time.timeScale = Mathf.Lerp(1f, mSlowMotion, 1f - t);
			}
			yield return UpdateController.CoroutineState();
		}
		// WaitForSeconds counts scaled time, so at an mSlowMotion of 0.5 an mDuration of 3 holds
		// for about 6 real seconds.
		yield return new WaitForSeconds(mDuration);
		t = 0f;
		while (t < 1f) {
			if (!GUIIGPause.Pause) {
				t += UpdateController.realTime * r;
				Time.timeScale = Mathf.Lerp(mSlowMotion, 1f, t);
			}
			yield return UpdateController.CoroutineState();
		}
	}
	
	public override void SetModuleUpgrades(int f, int g)
	{
		mSlowMotion = slowMotionUpgrades[f];
		mDuration = durationUpgrade[g];
	}
}
