/// <summary>
/// Chooses the icon and opacity of one achievement badge for a mission, using this component's
/// achievement kind and difficulty. UpdateMissionData casts the args to GUIIMMissionArgs, finds the
/// saved level for that mission and reads the three-entry completion array that matches the kind
/// and difficulty. The highest completed tier wins, and with no tier done the badge shows its
/// placeholder sprite at 0.1 alpha. Boss badges read only the last entry of the mission-completed
/// arrays.
/// </summary>
public class GUIIMMissionAchievments : GUISprite, IGUIComponent
{
    /// <summary>
    /// Selects which arrays the badge reads: kill tiers, mission completion for the boss badge, or
    /// bonus tiers.
    /// </summary>
    public enum Achiev
    {
        KILL, BOSS, BONUS
    }
    public Achiev achiev;
    public Difficulty.Difficulty_Level difficulty;

    public void UpdateMissionData(GUIEventArgs e)
    {
        // Alpha goes back to full before each update, because only the branches for an unreached
        // tier lower it. Without this, a faded state from an earlier call would carry over.
        this.Sprite.alpha = 1.0f;
        GUIIMMissionArgs args = (GUIIMMissionArgs)e;
        LevelXML myLevel = null;
        // Every level is scanned and the last match is kept, so with duplicate records the later
        // one wins. With no match myLevel stays null and the array reads below throw
        // NullReferenceException.
        Singleton.GetXMLAS().SaveGame.Levels.ForEach(l => { if (l.mission == args.Mission) myLevel = l; });
      
        #region killingSprite
        // A difficulty other than easy, medium or hard matches no branch, leaving the sprite name
        // as it was and alpha at 1.
        if (achiev == Achiev.KILL)
        {
            //EASY
			if(difficulty == Difficulty.Difficulty_Level.easy)
			{
				// Tiers are checked from index 2 down, so the highest true flag decides. For
				// example, the flags {true, true, false} give "Kills_Easy_1".
				if (myLevel.killsEasyCompleted[2])
				{
					this.Sprite.spriteName = "Kills_Easy_2";
				}
				else if (myLevel.killsEasyCompleted[1])
				{
					this.Sprite.spriteName = "Kills_Easy_1";
				}
				else if (myLevel.killsEasyCompleted[0])
				{
					this.Sprite.spriteName = "Kills_Easy_0";
				}
				else
				{
					// The placeholder sprite at 0.1 alpha marks a badge whose tiers are all
					// unreached.
					this.Sprite.spriteName = "Kills_Easy_weiss";
                    Sprite.alpha = 0.1f;
				}
			}
			
			//MEDIUM
			if(difficulty == Difficulty.Difficulty_Level.medium)
			{
				if (myLevel.killsMediumCompleted[2])
				{
					this.Sprite.spriteName = "Kills_Medium_2";
				}
				else if (myLevel.killsMediumCompleted[1])
				{
					this.Sprite.spriteName = "Kills_Medium_1";
				}
				else if (myLevel.killsMediumCompleted[0])
				{
					this.Sprite.spriteName = "Kills_Medium_0";
				}
				else
				{
					this.Sprite.spriteName = "Kills_Medium_weiss";
                    Sprite.alpha = 0.1f;
				}
			}
			
			//HARD
			if(difficulty == Difficulty.Difficulty_Level.hard)
			{
				if (myLevel.killsHardCompleted[2])
				{
					this.Sprite.spriteName = "Kills_Hard_2";
				}
				else if (myLevel.killsHardCompleted[1])
				{
					this.Sprite.spriteName = "Kills_Hard_1";
				}
				else if (myLevel.killsHardCompleted[0])
				{
					this.Sprite.spriteName = "Kills_Hard_0";
				}
				else
				{
					this.Sprite.spriteName = "Kills_Hard_weiss";
                    Sprite.alpha = 0.1f;
				}
			}
        }
        #endregion
        #region bossSprite
        // Only index 2 of the mission-completed array counts. Indices 0 and 1 are ignored, so a
        // boss badge has just two states.
        if(achiev == Achiev.BOSS)
        {
            //EASY
            if (difficulty == Difficulty.Difficulty_Level.easy)
            {
                if (myLevel.missionEasyCompleted[2])
                {
                    Sprite.spriteName = "Boss_Easy_2";
                }
                else
                {
                    Sprite.spriteName = "Boss_Easy_weiss";
                    Sprite.alpha = 0.1f;
                }
            }

            //MEDIUM
            if (difficulty == Difficulty.Difficulty_Level.medium)
            {
                if (myLevel.missionMediumCompleted[2])
                {
                    Sprite.spriteName = "Boss_Medium_2";
                }
                else
                {
                    Sprite.spriteName = "Boss_Medium_weiss";
                    Sprite.alpha = 0.1f;
                }
            }

            //HARD
            if (difficulty == Difficulty.Difficulty_Level.hard)
            {
                if (myLevel.missionHardCompleted[2])
                {
                    Sprite.spriteName = "Boss_Hard_2";
                }
                else
                {
                    Sprite.spriteName = "Boss_Hard_weiss";
                    Sprite.alpha = 0.1f;
                }
            }
        }

        #endregion
        #region bonusSprite

        // Same top-down tier order as the kill badge, read from the bonus-completed arrays.
        if (achiev == Achiev.BONUS)
        {
            //EASY
            if (difficulty == Difficulty.Difficulty_Level.easy)
            {
                if (myLevel.bonusEasyCompleted[2])
                {
                    Sprite.spriteName = "Bonus_Easy_2";
                }
                else if (myLevel.bonusEasyCompleted[1])
				{
					this.Sprite.spriteName = "Bonus_Easy_1";
				}
                else if (myLevel.bonusEasyCompleted[0])
                {
                    Sprite.spriteName = "Bonus_Easy_0";
                }
                else
                {
                    Sprite.spriteName = "Bonus_Easy_weiss";
                    Sprite.alpha = 0.1f;
                }
            }

            //MEDIUM
            if (difficulty == Difficulty.Difficulty_Level.medium)
            {
                if (myLevel.bonusMediumCompleted[2])
                {
                    Sprite.spriteName = "Bonus_Medium_2";
                }
                else if (myLevel.bonusMediumCompleted[1])
                {
                    Sprite.spriteName = "Bonus_Medium_1";
                }
                else if (myLevel.bonusMediumCompleted[0])
                {
                    Sprite.spriteName = "Bonus_Medium_0";
                }
                else
                {
                    Sprite.spriteName = "Bonus_Medium_weiss";
                    Sprite.alpha = 0.1f;
                }
            }

            //HARD
            if (difficulty == Difficulty.Difficulty_Level.hard)
            {
                if (myLevel.bonusHardCompleted[2])
                {
                    Sprite.spriteName = "Bonus_Hard_2";
                }
                else if (myLevel.bonusHardCompleted[1])
                {
                    Sprite.spriteName = "Bonus_Hard_1";
                }
                else if (myLevel.bonusHardCompleted[0])
                {
                    Sprite.spriteName = "Bonus_Hard_0";
                }
                else
                {
                    Sprite.spriteName = "Bonus_Hard_weiss";
                    Sprite.alpha = 0.1f;
                }
            }
        }
        #endregion
    }

}
