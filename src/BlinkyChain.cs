/*
 * Runs a countdown of child particle emitters. On its activation id it lights every emitter, then
 * repeats a cycle: fire the weapon module twice, wait, and switch the last emitter off, until none
 * remain. A final double shot follows, and one update step later any listener of
 * onComponentFinished is told the component is done.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

public class BlinkyChain : MonoBehaviour, IInitialize, IEventComponent
{
	#region IEventComponent implementation

	public event EventHandler onComponentFinished;

	[SerializeField]
	private int Activation_ID;

	public int ActivationID
	{
		get { return Activation_ID; }
		set { Activation_ID = value; }
	}

	[SerializeField]
	private int Destruction_ID;

	public int DestructionID
	{
		get { return Destruction_ID; }
		set { Destruction_ID = value; }
	}

	public GameObject Gameobject { get { return gameObject; } }

	#endregion IEventComponent implementation

	public List<DefaultParticleEmitter> blinkys;

	public WeaponModule weaponModule;
	public float waitTime;

	#region IInitialize implementation

	public void Initialize()
	{
		blinkys = GetComponentsInChildren<DefaultParticleEmitter>().ToList();
	}

	#endregion IInitialize implementation

	public void StartEventComponent(int id)
	{
		if (id == Activation_ID)
		{
			StartCoroutine(CountBlinkys());
		}
	}

	private IEnumerator CountBlinkys()
	{
		blinkys.ForEach(b => b.StartEmitting());
		// Each pass takes 0.2 to 0.7 seconds plus waitTime. With four emitters and waitTime 1,
		// that is four passes of 1.2 to 1.7 seconds each.
		while (blinkys.Count > 0)
		{
			weaponModule.UseModule ();
			yield return new WaitForSeconds(UnityEngine.Random.Range(0.2f, 0.7f));
			weaponModule.UseModule ();
			yield return new WaitForSeconds(waitTime);
			// Emitters are switched off from the end of the list backwards, and each is removed so
			// the loop count shrinks.
			blinkys[blinkys.Count - 1].StopEmitting();
			blinkys.Remove(blinkys[blinkys.Count - 1]);
		}
		weaponModule.UseModule ();
		yield return new WaitForSeconds(UnityEngine.Random.Range(0.2f, 0.7f));
		weaponModule.UseModule ();
		if (onComponentFinished != null)
		{
			// The report waits one coroutine step. With no listener the coroutine simply ends
			// after the last shot.
			yield return UpdateController.CoroutineState();
			onComponentFinished(this, EventArgs.Empty);
		}
	}
}
