/*
 * An event trigger registered for updates in Initialize. When its transform comes into camera
 * view, it starts the boss music and the EventController's sequence. If no controller is assigned,
 * it looks one up among the parent's children.
 */
using UnityEngine;

public class EventBossTrigger : EventTrigger
{
	public EventController ec;
	private IAudioCS iAudio;
	public override void Initialize()
	{
		unTriggered = true;
		iAudio = Singleton.GetAudioCS();
		mCachedTransform = transform;
		if (ec == null)
		{
			ec = transform.parent.GetComponentInChildren<EventController>();
		}
		AddObj();
	}

	public override void UpdateObj()
	{
		if (Singleton.GetCameraController().ObjectOnCamera(mCachedTransform))
		{
			iAudio.PlayBossMusic();
			ec.StartEvent();
			unTriggered = false;
		}
	}
}
