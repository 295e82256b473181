/*
 * Detects hits by casting a capsule from the main camera through this object, so objects that line
 * up on screen can collide at different depths. Initialize picks target layers from this object's
 * layer. When ParalaxEnabled is set, it also registers with UpdateController so UpdateObj runs the
 * cast.
 */
using UnityEngine;

public class CollisionComponent : CollisionReciever, IUpdate 
{
	public bool ParalaxEnabled;
	public float CapsuleRadius;
	
	private LayerMask parallaxMask;
	
	#region ParallaxVariables
	private bool mHit;
	private Vector3 mCameraVector;
	private RaycastHit mRayOut;
	private RaycastHit[] mRayOuts;
	
	private GameObject mHitObject;
	
	private Transform mCamera;
	
	private GameObject hitObject;
	private Vector3 endPoint;
	
	public override void Initialize()
	{
		base.Initialize();
		
		mCamera = Camera.main.transform;
		
		SetMask();

		if(CapsuleRadius <= 0){ CapsuleRadius = 2; }
		
		if(ParalaxEnabled)
		{
			AddObj();
		}
	}
	
	public void SetMask()
	{
		// Each listed layer maps to a fixed set of target layers; any other layer keeps the
		// previous mask.
		switch(gameObject.layer)
		{
			case 11:
			parallaxMask = (1 << 13) | (1 << 14) | (1 << 25);
			break;
			
			case 12:
			if(gameObject.tag == "Flak")
			{
				parallaxMask = (1 << 13) | (1 << 14) | (1 << 16) | (1 << 21) | (1 << 24) | (1 << 28);
			}
			else
			{
				parallaxMask = (1 << 13) | (1 << 16) | (1 << 21) | (1 << 24);
			}
			break;
			
			case 15:
			parallaxMask = ((1 << 11) | (1 << 12));
			break;
			
			case 19:
			parallaxMask = (1 << 13) | (1 << 14) | (1 << 15) | (1 << 16) | (1 << 17) | (1 << 18);
			break;	
		}
	}
	#endregion
	
	public void AddObj()
	{
		UpdateController.AddToUpdate(this);
	}
	
	public bool IsActive()
	{
		return gameObject.activeInHierarchy;
	}
	
	public void UpdateObj()
	{
		ParallaxCollision(parallaxMask);
	}
	
	void OnEnable()
	{
		mHitObject = null;
	}
	
	protected virtual void ParallaxCollision(LayerMask mask)
	{
		mCameraVector = (Trans.position - mCamera.position);
		// The capsule runs from the camera to 100 units along the view ray and is then swept a
		// further 100 units in the same direction.
		endPoint = mCamera.position + (100 * mCameraVector.normalized);
		
		if(Physics.CapsuleCast(mCamera.position, endPoint, CapsuleRadius, mCameraVector.normalized, out mRayOut, 
			100, mask))
		{
			// Hits with a sweep distance under 20 are ignored.
			if(mRayOut.distance < 20)
			{
				return;
			}
			
			#region GetBodyCS
			hitObject = mRayOut.transform.gameObject;
				
			// While mHit is false, the hit becomes mHitObject and receives OnParallaxCollision
			// with this component; objects without that method are skipped.
			mHitObject = mHit == false ? hitObject : mHitObject;
	
			if(mHit == false)
			{
				mHitObject.SendMessage("OnParallaxCollision", this, SendMessageOptions.DontRequireReceiver);
			} 
			#endregion
		}
	}
}
