/*
 * A variant of EnemyLaser whose line traces a closed, jittered loop through the CircleSegments
 * points, redrawn each physics step.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LightningCoil : EnemyLaser {
	
	public Transform[] CircleSegments;
	
	public override void Initialize(){
		base.Initialize();
		// One vertex per point plus one to close the loop; at least one point is needed.
		lr.SetVertexCount(CircleSegments.Length + 1);
	}
	
	protected override IEnumerator Reload() { 
		// Unlike the base Reload, there is no pause phase; the coil stays on until its coroutines
		// are stopped.
		lr.enabled = true;
		laserCollision.col.enabled = true;
		while(true) {
			PaintCoilSegments();
			yield return new WaitForFixedUpdate();
		}
	}
	
	public void PaintCoilSegments(){
		for (int i = 0; i < CircleSegments.Length; i++){
			lr.SetPosition (i, new Vector3 (CircleSegments[i].position.x + Random.Range (-flickerRange, flickerRange),
										   CircleSegments[i].position.y + Random.Range (-flickerRange, flickerRange),
										   CircleSegments[i].position.z + Random.Range (-flickerRange, flickerRange)));
		}
		// The last vertex repeats ring point 0, closing the loop.
		lr.SetPosition (CircleSegments.Length, CircleSegments[0].transform.position);
	}
}
