using UnityEngine;

/// <summary>
/// All pools should implement this.
/// </summary>
public interface IPoolAS {
	/// <summary>
	/// Gets the POO lstack.
	/// </summary>
	/// <value>
	/// The POO lstack.
	/// </value>
	ObjectPoolCS.PoolType PoolType{get;}
	/// <summary>
	/// Gets the object pre fab.
	/// </summary>
	/// <value>
	/// The object pre fab.
	/// </value>
	GameObject ObjectPreFab{get;}
	/// <summary>
	/// Initializes the object pool!
	/// </summary>
	void InitPool ();
	/// <summary>
	/// Gets the object!
	/// </summary>
	/// <returns>
	/// The object.
	/// </returns>
	/// <param name='targetTransform'>
	/// Target transform.
	/// </param>
	GameObject GetObject (Transform targetTransform);
}
