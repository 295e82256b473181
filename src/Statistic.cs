/*
 * Tracks the running score and kill counts during play and passes them to the in-game score
 * display. Start puts a zero in kills for every fighter, turret and zeppelin type, finds the
 * GUIIGScore and reads the difficulty's score multiplier, so it has to run before any kill or
 * multiplier call. Each destroyed enemy, bonus target or boss adds its base score times the
 * difficulty multiplier times the collectable multiplier. AddEnemy and AddBonusTarget count
 * spawns, which the percentage getters divide by.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class Statistic : MonoBehaviour
{
	private Int32 spawnedEnemies;
	private Int32 spawnedBonusTargets;
	private Int32 destroyedEnemies;
	private Int32 destroyedBonusTargets;
	
	private Dictionary<ObjectPoolCS.PoolType, Int32> kills;
	
	private GUIIGScore guiScore;
	
	private Int32 score;
	private Int32 scoreMultiplier;
	public Int32 collectableMultiplier;
	public Int32 Score
	{
		get
		{
			return this.score;	
		}
		set
		{
			this.score = value;	
		}
	}
	
	private void Start()
	{
		kills = new Dictionary<ObjectPoolCS.PoolType, Int32>();
		
		foreach(ObjectPoolCS.FighterType type in Enum.GetValues(typeof(ObjectPoolCS.FighterType)))
		{
			// Each enum value is cast to PoolType to serve as a key. Add throws if two values map
			// to the same key.
			this.kills.Add((ObjectPoolCS.PoolType)type, 0);
		}
		
		foreach(ObjectPoolCS.Turrets type in Enum.GetValues(typeof(ObjectPoolCS.Turrets)))
		{
			this.kills.Add((ObjectPoolCS.PoolType)type, 0);
		}
		
		foreach(ObjectPoolCS.Zeppelin type in Enum.GetValues(typeof(ObjectPoolCS.Zeppelin)))
		{
			this.kills.Add((ObjectPoolCS.PoolType)type, 0);
		}
		
		guiScore = FindObjectOfType(typeof(GUIIGScore)) as GUIIGScore;
		scoreMultiplier = Singleton.GetDifficulty().GetScoreMultiplier();
		collectableMultiplier = 1;
	}
	
	public void IncrementCollectableMultiplier()
	{
		// Rises by one per call, so three pickups from the start value of 1 give 4.
		collectableMultiplier++;
		guiScore.UpdateMulti(collectableMultiplier);
	}
	
	public void DecrementCollectableMultiplier()
	{
		// Sets the multiplier back to 1 instead of subtracting one.
		collectableMultiplier = 1;
		guiScore.UpdateMulti(collectableMultiplier);
	}
	
	public void AddEnemy()
	{
		spawnedEnemies++;
	}
	
	public void AddBonusTarget()
	{
		spawnedBonusTargets++;
	}
	
	private Int32 AddScore(Int32 newScore)
	{
		// For example, base 100, difficulty multiplier 2 and collectable multiplier 3 give 600.
		return newScore * scoreMultiplier * collectableMultiplier;
	}
	
	public void BossDestroyed(Int32 newScore)
	{
		score += AddScore(newScore);
		guiScore.UpdateScore(score);
	}
	
	public void EnemyDestroyed(ObjectPoolCS.PoolType poolType, Int32 newScore)
	{
		// Throws KeyNotFoundException for a pool type that Start did not add.
		kills[poolType]++;
		destroyedEnemies++;
		
		score += AddScore(newScore);
		guiScore.UpdateScore(score);
	}
	
	public Int32 GetEnemyDestroyed()
	{
		return destroyedEnemies;
	}
	
	public void BonusTargetDestroyed(Int32 newScore)
	{
		score += AddScore(newScore);
		guiScore.UpdateScore(score);
		destroyedBonusTargets++;
	}
	
	public float GetDestroyedEnemiesPercent()
	{
		// The count is rebuilt from the per-type kill table. With no spawned enemies it stays at 0
		// and the result is 0.
		destroyedEnemies = 0;
		
		
		if(spawnedEnemies > 0)
        {
            foreach(KeyValuePair<ObjectPoolCS.PoolType, Int32> pair in this.kills)
            {
                destroyedEnemies += pair.Value;
            }
            // For example, 15 kills out of 20 spawned enemies give 75.
            return (float)destroyedEnemies / (float)spawnedEnemies * 100;
        }
        
        return 0;
	}
	
	public float GetDestroyedBonusTargetsPercent()
	{
		// Returns 0 when no bonus target has been destroyed. For example, 3 destroyed out of 4
		// spawned give 75.
		if(destroyedBonusTargets > 0)
		{
			return (float)destroyedBonusTargets / (float)spawnedBonusTargets * 100;
		}
		return 0;
	}
}
