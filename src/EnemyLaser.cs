/*
 * Beam weapon that alternates firing and pausing. Reload turns the line renderer and the
 * LaserCollision collider on for timeBetweenSalves, then off for timeBetweenProjectiles. While
 * firing, RotateLaser redraws the flickering beam each physics step, plays the sound, flashes the
 * muzzles and spins the barrel. The beam reaches the hit object, or minDistance when nothing is
 * hit.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class EnemyLaser : WeaponModule{

	public float mDamage;
	public float minDistance = 50;
	public int segments = 10;
	public float flickerRange = 0.25f;
	public float timeBetweenSalves;
	public float timeBetweenProjectiles;
	
	protected Vector3 startPoint = Vector3.zero;
	
	public Transform mLaserBarrel;
	public LaserCollision laserCollision;
	
	private Vector3 tempVector;
	
	public LineRenderer lr {get; set;}
	
	public override void Initialize(){
		base.Initialize();
			
		if(laserCollision == null){
			laserCollision = InterfaceController.GetComponentOnInactiveGameObject<LaserCollision>(gameObject);
		}
		if(barrelPoints.Count <= 0){
			barrelPoints = GetComponentsInChildren<BarrelPoint>().ToList();

			barrelPoints.ForEach(b => b.InitBarrel());
		}
		lr = laserCollision.gameObject.GetComponent<LineRenderer>();
		
		// The collider keeps its own copy of the damage, taken at this point.
		laserCollision.CollisionDamage = mDamage;
		lr.SetVertexCount(segments);
		lr.enabled = false; 
	}
	
	protected override void SyncFire() {
		StartCoroutine("Reload");
	}

	protected override void AsyncFire() {
		StartCoroutine("Reload");
	}
	
	public virtual void PaintSegments(float distance){
		lr.SetPosition(0, startPoint);
		// Vertex i sits at distance/segments*i along z plus jitter, so with distance 50 and 10
		// segments the last vertex is near z 45, not 50.
		for (int i = 1; i < segments; i++){
			tempVector = new Vector3 (laserCollision.Trans.localPosition.x + Random.Range (-flickerRange, flickerRange),
										   laserCollision.Trans.localPosition.y + Random.Range (-flickerRange, flickerRange),
										   distance / segments * i + Random.Range (-flickerRange, flickerRange));
			lr.SetPosition(i, tempVector);
		}
	}
	
	public virtual void ResetSegments(){
		for(var i = 0; i < segments; i++){
			// Collapses every vertex onto the weapon's position, so no stale beam shows when the
			// renderer is enabled again.
			lr.SetPosition(i, Trans.position);
		}
	}
	protected virtual IEnumerator Reload() { 
		while(true){
			LaserFire();
			yield return new WaitForSeconds(timeBetweenSalves);
			LaserStop();
			ResetSegments();
			yield return new WaitForSeconds(timeBetweenProjectiles);
		}
	}
	protected virtual IEnumerator RotateLaser() { 
		while(true){
			if(laserCollision.collisionTrans != null){
				PaintSegments(laserCollision.collisionPos.z);
			}else{
				PaintSegments(minDistance);
			}
			iAudio.PlayUnpitchedSound(audioClip);
			for(var i = 0; i < barrelPoints.Count; i++){
				barrelPoints[i].OneShotMuzzle();
			}
			if(mLaserBarrel != null){
				mLaserBarrel.Rotate(Vector3.forward * Time.deltaTime * 400);
			}
			
			yield return new WaitForFixedUpdate();
		}
	}
	
	public void LaserFire(){ 
		lr.enabled = true;
		laserCollision.col.enabled = true;
		// Started by name so that LaserStop can end it with StopCoroutine("RotateLaser").
		StartCoroutine("RotateLaser");
	}
	
	public void LaserStop(){ 
		ResetSegments();
		lr.enabled = false;
		laserCollision.col.enabled = false;
		StopCoroutine("RotateLaser");
	}
	
	public override void DeactivateObjectComponent(){
		// Stops both Reload and RotateLaser before hiding the beam.
		StopAllCoroutines();
		lr.enabled = false;
		laserCollision.col.enabled = false;
		base.DeactivateObjectComponent();
	}
	
	public void SetDamageValue(){
		if(this.gameObject.layer != 11 && this.gameObject.layer != 12){ // muss im if geschehen weil Spieler am start uninitialized ist!
			var Difficulty = Singleton.GetDifficulty();
			// Scales before adding: damage 10 with multiplier 1.5 and variant 2 gives 17.
			mDamage *= Difficulty.GetWeaponMultiplier();
			mDamage += Difficulty.GetVariantDamage();
		}
	}
}
