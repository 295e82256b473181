/*
 * Drops a pooled collectable when this object's Armor raises onDestroy, choosing the kind from the
 * running count of destroyed enemies. The collectable is placed where the camera's line of sight
 * to this object meets the ground plane through the origin. The first time each kind drops, a
 * floating help text is attached and its save flag is set.
 */
using System;
using UnityEngine;

public class DropCollectable : MonoBehaviour, IInitialize{	
	public static int dropChance = 20;
	public static int dropChanceMultiplier = 50;
	
	Plane p;
	float o;
	
	public void Initialize(){ //um aufräumen teile zu definieren
		GetComponent<Armor>().onDestroy += delegate(object sender, EventArgs e) {
			Drop(sender, e);
		};
		p = new Plane(-Vector3.up, Vector3.zero);
	}
	
	/// <summary>
	/// Multiplies the current value, so each call scales it again. A higher dropChance means rarer
	/// drops: medium turns 20 into 40, which gives a drop on every 40th destroyed enemy.
	/// </summary>
	public static void SetDropchance(Difficulty.Difficulty_Level difficulty){
		switch(difficulty){
			case Difficulty.Difficulty_Level.easy:
				dropChance = dropChance * 1;
				break;
			case Difficulty.Difficulty_Level.medium:
				dropChance = dropChance * 2;
				break;
			case Difficulty.Difficulty_Level.hard:
				dropChance = dropChance * 3;
				break;
		}
	}
	
	public void Drop(object sender, EventArgs e){
		GameObject collectable = null;
		
		// The multiplier check comes first, so at a count of 100, which is divisible by both 50
		// and 20, the multiplier collectable drops.
		if(Singleton.GetStatistic().GetEnemyDestroyed() % DropCollectable.dropChanceMultiplier == 0){
			collectable = ObjectPoolCS.GetObjectPool(ObjectPoolCS.PoolType.COLLECTABLE_MULTIPLICATOR).GetObject(transform); //Collectable soll gedropped werden, visuelles Feedback
			DropIt(collectable);
			if(!Singleton.GetXMLAS().SaveGame.Help.multiplierHelp){
				collectable.GetComponent<Collectable>().text = Singleton.GetGUICS().GetFloatingHelpText(collectable, "SCOREMULTIPLICATOR COLLECTABLE");
				Singleton.GetXMLAS().SaveGame.Help.multiplierHelp = true;
			}
		}else if(Singleton.GetStatistic().GetEnemyDestroyed() % DropCollectable.dropChance == 0){
			// Otherwise cooling and healing each have about an even chance.
			if(UnityEngine.Random.Range(0f, 1f) > 0.5f){
				collectable = ObjectPoolCS.GetObjectPool(ObjectPoolCS.PoolType.COLLECTABLE_COOLING).GetObject(transform); //Collectable soll gedropped werden, visuelles Feedback
				DropIt(collectable);
				if(!Singleton.GetXMLAS().SaveGame.Help.coolingHelp){
					collectable.GetComponent<Collectable>().text = Singleton.GetGUICS().GetFloatingHelpText(collectable, "COOLING COLLECTABLE");
					Singleton.GetXMLAS().SaveGame.Help.coolingHelp = true;
				}
			}else{
				collectable = ObjectPoolCS.GetObjectPool(ObjectPoolCS.PoolType.COLLECTABLE_HEALING).GetObject(transform); //Collectable soll gedropped werden, visuelles Feedback
				DropIt(collectable);
				if(!Singleton.GetXMLAS().SaveGame.Help.healingHelp){
					collectable.GetComponent<Collectable>().text = Singleton.GetGUICS().GetFloatingHelpText(collectable, "REPAIR COLLECTABLE");
					Singleton.GetXMLAS().SaveGame.Help.healingHelp = true;
				}
			}
		}
	}
	
	void DropIt(GameObject collectable){
		collectable.transform.parent = null;
		collectable.SendMessage("Drop"); 
		Ray ray = new Ray(Camera.main.transform.position, (transform.position - Camera.main.transform.position).normalized);
		// If the ray misses the plane, the collectable stays where the pool placed it.
		if (p.Raycast(ray, out o)) {
      		collectable.transform.position = ray.GetPoint(o);
    	}
	}
}
