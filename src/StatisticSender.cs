/*
 * Links a pooled object to the Statistic tracker. On activation it counts a spawn for each flag
 * that is set, enemy or bonus target. While the bonus help flag is unset, a bonus target also
 * shows a floating hint and sets the flag, so the hint appears once. UpdateStatistic has the event
 * handler signature and reports a kill, with this object's pool type and base score, for each flag
 * that is set. Deactivation hides the hint if one was shown.
 */
using System;
using UnityEngine;

public class StatisticSender : MonoBehaviour, IObjectComponent
{
	public ObjectPoolCS.PoolType poolType;
    public Int32 score;
    public Boolean enemy;
    public Boolean bonusTarget;
    public Boolean boss;
	
	public GUIFloatingText text;
	
    public void ActivateObjectComponent()
    {
        AddToStatistic();
		if(bonusTarget && !Singleton.GetXMLAS().SaveGame.Help.bonusHelp)
		{
			text = (GUIFloatingText)Singleton.GetGUICS().GetFloatingHelpText(gameObject, "BONUS TARGET (RED OUTLINE)");
			// The flag changes only in the in-memory save data, since no save is written here.
			Singleton.GetXMLAS().SaveGame.Help.bonusHelp = true;
		}
    }
    
    public void DeactivateObjectComponent()
    {
		if(text != null)
		{
			text.Deactivate();	
		}
    }

    public void AddToStatistic()
    {
        // The flags are checked one by one, so an object can count as both an enemy and a bonus
        // target.
        if(this.enemy)
        {
            Singleton.GetStatistic().AddEnemy();
        }
        if(this.bonusTarget)
        {
            Singleton.GetStatistic().AddBonusTarget();
        }
    }

    public void UpdateStatistic(System.Object sender, EventArgs args)
    {
        if(this.enemy)
        {
            Singleton.GetStatistic().EnemyDestroyed(this.poolType, this.score);
        }
        if(this.bonusTarget)
        {
            Singleton.GetStatistic().BonusTargetDestroyed(this.score);
        }
        // A boss adds score only; it changes no kill or spawn count.
        if(this.boss)
        {
            Singleton.GetStatistic().BossDestroyed(this.score);
        }
    }
}
