/*
 * Turns a pickup into a timed effect on what it hits. A collision disables its collider, parents
 * it to the hit object and reports one COLLECTOR step. It then either adds a multiplicator at once
 * or ticks healing or cooling in a coroutine. Every ending path goes through IsInvisible, which
 * resets state so the object can be shown again. Initialize must run first, since it caches what
 * collisions use.
 */
using UnityEngine;
using System.Collections;
using System;

using Random = UnityEngine.Random;

public class Collectable : MonoBehaviour, IInitialize 
{	
	public event EventHandler<AchievementArgs> updateAchievment;
	 
	public enum CollectableType
	{
		HEALING,
		COOLING,
		MULTIPLICATOR,
	}
	
	public CollectableType collectableType;
	
	public GUIFloatingText text;
	public AudioClip audioClip;
	
	private Collider col;
	private Armor armor;
	//getting rid of the need for exposing this to the inspector!
	private float HpPlus;
	private float HeatDeduction;
	private float timer;
	private GUIIGHeatButton heatButton;
	private Transform Trans;
	private ParticleSystem ParticleSys;
	
	public void Initialize()
	{
		Trans = transform;
		timer = 50;
		ParticleSys = GetComponent<ParticleSystem>();
		col = GetComponent<Collider>();
		
		if(collectableType == CollectableType.COOLING)
		{
			heatButton = FindObjectOfType(typeof(GUIIGHeatButton)) as GUIIGHeatButton;
			// One hundredth of max heat per tick; over the 50 ticks set in Initialize, that passes
			// half of maxHeat in total to SetHeat.
			HeatDeduction = heatButton.maxHeat / 100f;
		}
		
		updateAchievment += (sender, args) => Singleton.GetAchievementInfo().UpdateAchievement(sender, args);
		HpPlus = 1f;
	}
	
	private void Drop()
	{
		ParticleSys.Play();
		col.enabled = true;
	}
	
	private void OnCollisionEnter(Collision collision)
	{
		col.enabled = false;
		
		if(text != null)
		{
			text.Deactivate();
		}

		Trans.parent = collision.transform;
		Trans.position = collision.transform.position;
		Singleton.GetAudioCS().PlayUnpitchedSound(audioClip);
		
		if(armor == null)
		{
			// The armor sits on the parent of the hit object; it is looked up and subscribed to
			// only once, so repeated hits add no second handler.
			armor = collision.gameObject.transform.parent.gameObject.GetComponent<Armor>();
			armor.onDestroy += (sender, e) => Reset(sender, e);
		}

		if(updateAchievment != null)
		{	
			updateAchievment(this, new AchievementArgs(GUIAchievementInfoCS.Achievement.COLLECTOR, 1));
		}
		
		if(collectableType == CollectableType.MULTIPLICATOR)
		{
			Singleton.GetPlayershipCS().effects.AddMultiplicator();
			IsInvisible();	
		}
		else
		{
			StartCoroutine(Do());
		}
	}
	
	IEnumerator Do()
	{
			while(timer > 0)
			{
				if(collectableType == CollectableType.HEALING)
				{
					armor.SetHitpoints(HpPlus);
				}
				
				if(collectableType == CollectableType.COOLING)
				{
					heatButton.SetHeat(-HeatDeduction);
				}
				
				timer--;
	
				// With 50 ticks 0.1 s apart, the effect lasts about five seconds.
				yield return new WaitForSeconds(0.1f);
			}
	
		IsInvisible();
	}
	
	private void Reset(object sender, EventArgs e)
	{
		IsInvisible();
	}
	
	private void IsInvisible()
	{
		Trans.parent = null;
		timer = 50;
		ParticleSys.Stop();
		gameObject.SetActive(false);
	}
}
