/*
 * Weapon module that fires pooled tesla balls and gives each a random destination around the main
 * camera, trying to keep it at least 10 units from balls already fired. All throwers share one
 * static ball list, which each Initialize resets.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

public class TeslaBallThrower:WeaponModule{
	
	static List<TeslaBall> tballs;
	
	Transform cam;
	
	public bool KugelOff{get;set;}

	public override void Initialize ()
	{
		base.Initialize ();
		
		tballs=new List<TeslaBall>();
		
		cam=Camera.main.transform;
		
	}
	
	private Vector3 GetNewPosition()
	{
		Vector3 newPosition=Trans.position;
		
		bool contains=true;
		
		
		int count=0;
		
		while(contains)
		{
			
			// x within 30 of the camera's x, y between -5 and 5 in world space, z from the
			// camera's z minus 5 to plus 25.
			newPosition=new Vector3(UnityEngine.Random.Range(-30f,30f)+cam.position.x,UnityEngine.Random.Range(-5f,5f),UnityEngine.Random.Range(25f,-5f)+cam.position.z);
			
			contains=tballs.Any(b=>Vector3.Distance(b.Trans.position,newPosition)<10);
			
			count++;

			// After 26 candidates the last one is used even if it lies near an existing ball.
			if(count>25)
			{
				break;
			}
		}
		
		return newPosition;
	}
	
	protected override void InstantiateProjectile (BarrelPoint barrelPoint)
	{
		GameObject go=mCachedObjectPool.GetObject(barrelPoint.Trans);
		
		TeslaBall tb=go.GetComponent<TeslaBall>();
		
		tb.SetDestination(GetNewPosition());
		tb.InitializeProjectile();
		
		barrelPoint.OneShotMuzzle();
		
		tballs.Add(tb);
	}
}
