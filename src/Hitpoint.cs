/*
 * Base for objects with hitpoints: it scales their max by difficulty, adds capped healing and
 * pushes both the value and the fraction to an optional bar.
 */
using UnityEngine;

public abstract class Hitpoint : Module
{
	public float hitpoints;
	public float maxHitpoints;
	public GUIIGBar bar;
	
	public float Percentage {
		get {
			return hitpoints / maxHitpoints;
		}
	}
	
	public override void Initialize()
	{
		base.Initialize ();
		SetArmorValue();
	}
	
	public void SetHitpoints(float points)
	{
		if (hitpoints + points > maxHitpoints) {
			hitpoints = maxHitpoints;
		} else {
			hitpoints += points;
		}
		UpdateBar();
	}
	
	public void SetArmorValue()
	{
		// Layers 11 and 12 keep their max. Others scale it and start full; for example, 100 at a
		// multiplier of 1.5 gives 150.
		if (gameObject.layer != 11 && gameObject.layer != 12) {
			maxHitpoints *= Singleton.GetDifficulty().GetArmorMultiplier();
			hitpoints = maxHitpoints;
		}
	}
	
	public void UpdateBar()
	{
		if (bar != null) {
			bar.UpdateBar(hitpoints, Percentage);
		}
	}
}
