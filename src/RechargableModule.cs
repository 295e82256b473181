/*
 * Adds single use with a timed cooldown: Clicked starts the subclass's UseModule only when CanUse
 * allows, and Recharge fills the button over mRechargeRate seconds before allowing use again.
 */
using UnityEngine;
using System.Collections;
using System;

public abstract class RechargableModule : PlayerModule
{
	public event EventHandler<AchievementArgs> updateAchievments;
	
	[SerializeField]
	protected float mDuration;
	[SerializeField]
	protected float mRechargeRate;
	
	public GUIIGRechargeableButton Button { get; set; }
	
	public float RechargeTime {
		get {
			return mRechargeRate;
		}
	}
	
	public void Clicked()
	{
		if (CanUse) {
			// Clearing CanUse first makes clicks during use or recharge do nothing. Only Recharge
			// sets it back, so every UseModule must start it.
			CanUse = false;
			iAudio.PlayUnpitchedSound(audioClip);
			StartCoroutine(UseModule());
		}
	}
	
	public override void Initialize()
	{
		Outline = new System.Collections.Generic.List<Outline>(gameObject.GetComponentsInChildren<Outline>(true));
		base.Initialize();
		updateAchievments += delegate(object sender, AchievementArgs args)
		{
			Singleton.GetAchievementInfo ().UpdateAchievement (sender, args);
		};
		CanUse = true;
	}
	
	protected IEnumerator Recharge()
	{
		float t = 0f;
		float r = 0f;
		// With an mRechargeRate of 4, t climbs by a quarter of realTime and reaches 1 after 4
		// seconds of unpaused frames.
		r = 1f / mRechargeRate;
		while (t < 1f) {
			if (!GUIIGPause.Pause) {
				t += UpdateController.realTime * r;
				// Button must be set before use, since it receives the fill each frame.
				Button.Refill(t);
			}
			yield return UpdateController.CoroutineState();
		}
		CanUse = true;
	}
	
	protected void UpdateAchievement(GUIAchievementInfoCS.Achievement achievement)
	{
		if (updateAchievments != null) {
			updateAchievments(this, new AchievementArgs(achievement, 1));
		}
	}
	
	protected abstract IEnumerator UseModule();
	
	public abstract void ResetModule();
}
