/*
 * Turret that, once activated, cycles through its WeaponModules. Each phase tints the particle
 * systems with that phase's color, fires the current module three times 0.15 s apart, then waits
 * changeTime before moving to the next module. Initialize attaches a pooled effect to every barrel
 * point. Deactivation stops the cycle and the emission.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MultiBlinkTurret:Turret{



    public WeaponModule[] wm;
    public float changeTime;
    public Color[] phaseColor;
    private int count;
	public List<ParticleSystem> dps;

	public override void Initialize ()
	{
		base.Initialize ();

        wm = GetComponentsInChildren<WeaponModule>();

		BarrelPoint[] bp=GetComponentsInChildren<BarrelPoint>();


	    foreach (BarrelPoint o in bp)
	    {
		    GameObject fx=ObjectPoolCS.GetObjectPool(ObjectPoolCS.PoolType.BOSSBLINKY).GetObject(o.transform);
		    fx.transform.parent=Trans;
		    
		    // The list is rebuilt on each iteration, and the last rebuild includes every attached
		    // effect.
		    dps=new List<ParticleSystem>(GetComponentsInChildren<ParticleSystem>());
		}
	}
	
	public override void StartEventComponent (int id)
	{
		if (id == ActivationID)
		{
			base.StartEventComponent(id);
			
			// Started by name; the StopAllCoroutines call in Deactivate ends it.
			StartCoroutine("AlternateModules");
		}
		
		// Not an else-if, so an id equal to both IDs runs both branches.
		if(id==DestructionID)
		{
			Deactivate(this,EventArgs.Empty);
		}
	}
	
	IEnumerator AlternateModules()
	{
		foreach(ParticleSystem ps in dps)
		{
			ps.enableEmission=true;
		}
		
		// count persists across activations, so a restarted cycle resumes after the last module
		// fired; with three modules and count 4 it starts at module 1. phaseColor needs an entry
		// for every module index.
		int modulo = count % wm.Length;
		
		while (true)
		{
			foreach(ParticleSystem ps in dps)
			{
				ps.startColor=phaseColor[modulo];
			}
			
			wm[modulo].UseModule.Invoke();
	
			yield return new WaitForSeconds(0.15f);
	
			wm[modulo].UseModule.Invoke();
	
			yield return new WaitForSeconds(0.15f);

			wm[modulo].UseModule.Invoke();
			
			count++;
			
			modulo = count%wm.Length;

			yield return new WaitForSeconds(changeTime);
		}
	}
	
	#region IObjectComponent implementation
	public override void Deactivate (object sender, EventArgs args)
	{
		StopAllCoroutines();

		foreach(ParticleSystem ps in dps)
		{
			ps.enableEmission=false;
		}
		
		
        base.Deactivate(sender, args);
	}
	#endregion
}
