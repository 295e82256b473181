using UnityEngine;
/// <summary>
/// Plays an animation assigned by the animator and an audioclip as soundeffect at the time its layer reaches it destruction.
/// </summary>
public class PlayClipEvent : MonoBehaviour, IObjectComponent, IInitialize, IEvent
{
	public AnimationClip mClip;
	public AudioClip audioClip;
	protected Transform mCachedTransform; // stored to save a GetComponent()
	public Animation mAnimation;
	protected OrderArgs orderArgs;
	/// <summary>
	/// Triggers the event.
	/// </summary>
	/// <value>
	/// <c>true</c> if trigger flag; otherwise, <c>false</c>.
	/// </value>
	public bool TriggerFlag{ get; protected set;}
	/// <summary>
	/// Initialize this instance.
	/// </summary>
	public virtual void Initialize ()
	{
		mCachedTransform = transform;
		if (mAnimation == null) {
			mAnimation = GetComponentInChildren<Animation> ();
		}
	}
	/// <summary>
	/// Activates this instance.
	/// </summary>
	public virtual void ActivateObjectComponent(){
		// TriggerFlag is set before StartEvent and never cleared here, so a second activation does
		// nothing; inactive objects are skipped without setting the flag.
		if (!TriggerFlag && gameObject.activeInHierarchy) {
			TriggerFlag = true; // is only used for Ingame
			StartEvent();
		}
	}
	/// <summary>
	/// Deactivates this instance.
	/// </summary>
	public void DeactivateObjectComponent ()
	{
		CancelAll ();
	}
	/// <summary>
	/// Starts the event.
	/// </summary>
	public virtual void StartEvent (){
		// Needs Initialize to have run or mAnimation assigned, and mClip must be a clip registered
		// on that Animation by name.
		mAnimation.Play(mClip.name);
		Singleton.GetAudioCS().PlayPitchedSound(audioClip);
	}
	/// <summary>
	/// Initializes the event.
	/// </summary>
	/// <param name="obj">Object.</param>
	protected virtual void InitEvent(GameObject obj){
		// Hands the prepared orderArgs to the first ComponentContainer under the spawned object;
		// orderArgs stays null unless a subclass sets it.
		obj.GetComponentInChildren<ComponentContainer>().SetOrders(orderArgs);
	}
	/// <summary>
	/// Raises the disable event.
	/// </summary>
	private void OnDisable(){
		CancelAll ();
	}
	/// <summary>
	/// Cancel all this instance.
	/// </summary>
	private void CancelAll(){
		CancelInvoke ();
		StopAllCoroutines ();
	}
}
