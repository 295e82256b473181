/*
 * Contract for scalable GUI items: their transform and a stored original scale.
 */
using UnityEngine;

public interface IGUIScaleable {
	Transform Trans{ get; set;}
	Vector3 OriginScale{get;set;}
}
