/*
 * Turret that draws flickering lightning from its own head to the heads of sibling turrets.
 * Initialize finds the one child named with kopf and the other kopf transforms under the parent,
 * sizes the LineRenderer and precomputes evenly spaced points along each line into focus.
 * ActivateContainer starts one FocusFlicker per sibling head, each rewriting vertices every fixed
 * update. DeactivateContainer stops the flicker, sends event id 2 to each sibling turret and hides
 * the line.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(Collider))]
[RequireComponent(typeof(LineRenderer))]
public class TeslaTower:Turret
{
	//===

	public Transform[] MyTurrets;
	public Collider LightningShieldCollider;


	//===
	
	public LineRenderer lr;
	public Transform head;
	Armor myArmor;

	
	//===
	
	int FocusSegments;
	public int flickerSegments;
	public int randomPoints;
	public float flickerRange=0.25f;
	
	Vector3[][] focus;


	public override void Initialize ()
	{
		base.Initialize ();
		
		if(gameObject.activeInHierarchy)
		{
			// Single throws unless exactly one child transform has kopf in its name.
			head=GetComponentsInChildren<Transform>().Single(t=>t.name.Contains("kopf"));
			// Siblings are told apart from this head by object name, so any other head with the
			// same name is excluded too.
			MyTurrets=transform.parent.GetComponentsInChildren<Transform>().Where(t=>t.name.Contains("kopf")&&t.gameObject.name!=head.gameObject.name).ToArray();
			myArmor=GetComponent<Armor>();
			LightningShieldCollider=GetComponent<Collider>();
			lr=GetComponentInChildren<LineRenderer>();
			
			// Two vertices per segment per sibling head; four heads with 5 flickerSegments give 40
			// vertices, all starting at the head.
			FocusSegments=MyTurrets.Length*flickerSegments*2;
			
			lr.SetVertexCount(FocusSegments);
			
			for(int i=0; i<FocusSegments; i++)
			{
				lr.SetPosition(i,head.position);
			}
			
			LightningShieldCollider.enabled=false;
			myArmor.isInvulnerable=false;

			
			
			// Reads exactly four entries of MyTurrets, one point array per sibling head.
			focus=new[]{
				startpos(MyTurrets[0].position,head.position,flickerSegments),
				startpos(MyTurrets[1].position,head.position,flickerSegments),
				startpos(MyTurrets[2].position,head.position,flickerSegments),
				startpos(MyTurrets[3].position,head.position,flickerSegments)
			};
		}
	}
	public override void ActivateContainer ()
	{
		base.ActivateContainer ();
		
		for(int i=0; i<MyTurrets.Length; i++)
		{
			StartCoroutine(FocusFlicker(i));
		}
	}

	/// <summary>
	/// Vertices below (count+1)*flickerSegments get jittered points, later ones collapse to the
	/// head, and only the first flickerSegments*MyTurrets.Length are written. With flickerSegments
	/// 5, four heads and count 1, vertices 1 to 9 flicker and 10 to 19 sit on the head.
	/// </summary>
	IEnumerator FocusFlicker(int count)
	{
		
		while(true)
		{
			int t=1;
			
			lr.SetPosition(0,head.position);
			
			
			foreach(Vector3[] vv in focus)
			{
				
				foreach(Vector3 vvv in vv)
				{
					if(t<flickerSegments*MyTurrets.Length)
					{
						
						Vector3 pos;
						
						if(t<(count+1)*flickerSegments)
						{
						
							pos=FlickerPos(vvv);
						}
						else
						{
							pos=head.position;
						}

						lr.SetPosition(t,pos);
						
						t++;
					}
				}
			}
			
			yield return new WaitForFixedUpdate();
		}
	}


	#region IContainer implementation

	public override void DeactivateContainer ()
	{
		StopAllCoroutines();


		for(int i=0; i<MyTurrets.Length;i++)
		{
			if(MyTurrets[i]!=null&&MyTurrets[i].parent!=null)
			{
				// Hands event id 2 to the Turret on each sibling head's parent; destroyed or
				// detached heads are skipped.
				Turret T=MyTurrets[i].parent.GetComponent<Turret>();
				
				if(T!=null)
				{
					T.StartEventComponent(2);
				}
			}
		}
		
		lr.enabled=false;

		base.DeactivateContainer ();
	}
	#endregion

	#region LocalMethods


	/// <summary>
	/// Offsets each axis independently by a random amount within plus or minus flickerRange.
	/// </summary>
	Vector3 FlickerPos(Vector3 pos)
	{
		return new Vector3((pos.x+(UnityEngine.Random.Range(-1*flickerRange,flickerRange))),
		                   (pos.y+(UnityEngine.Random.Range(-1*flickerRange,flickerRange))),
		                   (pos.z+(UnityEngine.Random.Range(-1*flickerRange,flickerRange))));
	}
	
	/// <summary>
	/// Returns count points from start toward aim, the last exactly at aim; count 4 gives fractions
	/// 0.25, 0.5, 0.75 and 1.
	/// </summary>
	Vector3[] startpos(Vector3 start, Vector3 aim, int count)
	{
		Vector3[] pis=new Vector3[count];
		
		for(int i=0; i<count;i++)
		{
			pis[i]=(aim-start)*(((float)i+1.0f)/(float)count)+start;
		}
		
		return pis;
	}

	#endregion
}
