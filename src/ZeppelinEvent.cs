using UnityEngine;

/// <summary>
/// Zeppelin event is for creating friendly Zeppelins containing friendly FighterTypes.
/// </summary>
public class ZeppelinEvent : MovementEvent {
	public AnimationClip idleClip;
	public ObjectPoolCS.Zeppelin zeppelinType;
	/// <summary>
	/// Gets the type of the virtual pool.
	/// </summary>
	/// <value>
	/// The type of the virtual pool.
	/// </value>
	public override ObjectPoolCS.PoolType virtualPoolType{
		// The cast keeps the numeric value, so each Zeppelin enum value must match the PoolType
		// value for the same pool.
		get{return (ObjectPoolCS.PoolType) zeppelinType;}
	}
	/// <summary>
	/// base.Initialize runs first so mCachedTransform and mAnimation are set before the order args
	/// are built from the clips.
	/// </summary>
	public override void Initialize(){
		base.Initialize();
		orderArgs = new OrderArgs(mClip, idleClip, true);
	}

}
