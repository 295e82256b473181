/*
 * Victory screen for the loaded mission. InitializeGUIComponent must run first: it caches the save
 * data and the level record found by casting the scene index to a mission, hides every award
 * widget and picks the module this level unlocks. SetActive then stops play, unlocks the next
 * level, updates the highscore and plays a fixed sequence: scale-up, three flags, labels from
 * SetLabels, zoomed medals and coins, then UpdateXML, which unlocks the module and saves.
 * SetLabels must run before the zooms because it sets the sprite names and the enemyCoin and
 * bonusCoin flags they read.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using System;

public class GUIIGVictory : GUIScreen
{
	/// <summary>
	/// Flag objects slid into place in order; SetActive reads indices 0 to 2, so at least three are
	/// needed.
	/// </summary>
	public GameObject[] flags;
	public UILabel enemyKillsPercent;
	public UILabel bonusKillsPercent;
	public UILabel newModule;
	public UILabel score;
	public UISprite enemyKillsMedal;
	public UISprite bossKillMedal;
	public UISprite bonusKillMedal;
	public UISprite enemyKillsCoin;
	public UISprite bonusKillsCoin;
	public UISprite bossKillCoin;
	public AudioClip MedalScale;
	public AudioClip CoinSound;
	public AudioClip FlagSound;
	/// <summary>
	/// True when this level grants a module; InitializeGUIComponent sets it false only for scene
	/// index 10.
	/// </summary>
	public bool newMod;
	public UISprite module1;
	/// <summary>
	/// Module unlocked by this level, chosen from the scene index in InitializeGUIComponent.
	/// </summary>
	public ObjectPoolCS.ModuleType mod1;

	/// <summary>
	/// Save data and this mission's level record, cached at initialization and then changed by
	/// SetActive, SetLabels and UpdateXML before the single save.
	/// </summary>
	private SaveGame savegame;
    private LevelXML xml;
	/// <summary>
	/// Set by SetLabels when the enemy or bonus percentage reaches 80; SetActive zooms the matching
	/// coin only when its flag is set.
	/// </summary>
	private bool enemyCoin;
	private bool bonusCoin;

    /// <summary>
    /// Raised by SetLabels for the scene-10 achievement; InitializeGUIComponent subscribes a
    /// handler that forwards to the achievement info.
    /// </summary>
    public event EventHandler<AchievementArgs> updateAchievments;

    public override void InitializeGUIComponent()
    {
        base.InitializeGUIComponent();

        savegame = Singleton.GetXMLAS().SaveGame;
        // The scene build index is cast to Missions.Mission, so scene indices must line up with
        // the mission values for the record to be found.
        xml = savegame.Levels.Find(l => l.mission == (Missions.Mission)Application.loadedLevel);

        // Every award widget starts hidden so SetActive can reveal them one at a time.
        newModule.enabled = false;
		enemyKillsPercent.enabled = false;
		bonusKillsPercent.enabled = false;
		enemyKillsMedal.enabled = false;
		bossKillMedal.enabled = false;
		bonusKillMedal.enabled = false;
		bonusKillsCoin.enabled = false;
		enemyKillsCoin.enabled = false;
		bossKillCoin.enabled = false;
		module1.enabled = false;

        // Subscribed here, so the event already has a handler when SetLabels checks it for null.
        updateAchievments += (sender, args) => Singleton.GetAchievementInfo().UpdateAchievement(sender, args);
		
		// Scenes 1 to 9 each grant one module and scene 10 grants none; any other index keeps
		// newMod true with mod1 at its default value.
		newMod = true;
		switch(Application.loadedLevel)
		{
		case 1: //Level 1: Adrenaline
            mod1 = ObjectPoolCS.ModuleType.ADRENALINE;
            break;
		case 2: //Level 2: Missile
            mod1 = ObjectPoolCS.ModuleType.MISSILE;
            break;
		case 3: //Level 3: Armor Cache 
            mod1 = ObjectPoolCS.ModuleType.ARMOR;
            break;
        case 4: //Level 4: Repairbot
            mod1 = ObjectPoolCS.ModuleType.REPAIRBOT;
            break;
        case 5: //Level 5: Spreadling
            mod1 = ObjectPoolCS.ModuleType.SPREADLING;
            break;
        case 6: //Level 6: Shieldling
            mod1 = ObjectPoolCS.ModuleType.SHIELD;
            break;
		case 7: //Level 7: Cluster Missile
            mod1 = ObjectPoolCS.ModuleType.CLUSTER;
            break;
		case 8: //Level 8: Coolingbot
            mod1 = ObjectPoolCS.ModuleType.COOLINGBOT;
            break;
		case 9: //Level 9: Plasma
			mod1 = ObjectPoolCS.ModuleType.PLASMA;
            break;
        case 10: //Level 10: no new module
			newMod = false;
            break;
		}

    }
	 
    public override IEnumerator SetActive(GUIEventArgs e)
    {
		// Takes control away from the player, hides the overheat text and makes the ship
		// invulnerable before its outro sequence starts.
		Singleton.GetInput().ControlsClear = false;
		Singleton.GetGUICS().text.HideOverheatText();
		Singleton.GetPlayershipCS().armor.isInvulnerable = true;
		Singleton.GetPlayershipCS().WeaponsClear(false);
		Singleton.GetPlayershipCS().PlaySequence(PlayershipCS.PlayerSequence.PLAYERFIGHTEROUTRO);
        //Unlock next level
        if (Application.loadedLevel <= 9)
        {
            // For example scene 3 unlocks mission 4; scene 10 unlocks nothing because the check
            // stops at 9.
            savegame.Levels.Find(l => l.mission == (Missions.Mission)(Application.loadedLevel+1)).unlocked = true;
        }

		gameObject.SetActive (true);
		// Picks the highscore record for the current difficulty; if none of the three matches, the
		// comparison below runs against this fresh object, which belongs to no level record.
		HighscoreXML scoreXML = new HighscoreXML();
		if(Singleton.GetDifficulty().CurrentDifficulty == Difficulty.Difficulty_Level.easy)
		{
			scoreXML = Singleton.GetXMLAS().SaveGame.Levels.Where(l => l.mission == (Missions.Mission)Application.loadedLevel).First().highscoreEasy;
		}
		else if(Singleton.GetDifficulty().CurrentDifficulty == Difficulty.Difficulty_Level.medium)
		{
			scoreXML = Singleton.GetXMLAS().SaveGame.Levels.Where(l => l.mission == (Missions.Mission)Application.loadedLevel).First().highscoreMedium;
		}
		else if (Singleton.GetDifficulty().CurrentDifficulty == Difficulty.Difficulty_Level.hard)
		{
			scoreXML = Singleton.GetXMLAS().SaveGame.Levels.Where(l => l.mission == (Missions.Mission)Application.loadedLevel).First().highscoreHard;
		}

		// The life multiplier is applied to the session score before the comparison, so a score of
		// 1200 with multiplier 2 becomes 2400 both in the stored best and on the label; the record
		// changes only on a strictly higher score.
		Singleton.GetStatistic().Score *= Singleton.GetGameController().lifeMultiplikator;
		if(Singleton.GetStatistic().Score > scoreXML.Score)
		{
			scoreXML.Score = Singleton.GetStatistic().Score;
		}
		
		// Shows the multiplied score even when it is not a new best.
		score.text = "SCORE - " + Singleton.GetStatistic().Score;
		
		// Sends the mission name and final score to the hosting web page through a browser-side
		// call.
		Application.ExternalCall("kongregate.stats.submit", xml.mission.ToString(), Singleton.GetStatistic().Score);
		
		// Each yield waits for the previous animation, so the steps play strictly one after
		// another.
		yield return StartCoroutine (ScaleUp());

		//Display flags
		yield return StartCoroutine (ShowFlags(flags[0]));
		yield return StartCoroutine (ShowFlags(flags[1]));
		yield return StartCoroutine (ShowFlags(flags[2]));

		//Set Sprites & Labels
		SetLabels ();

		//Count destoyedenemies & bonustargets
		KillCounter (enemyKillsPercent, Singleton.GetStatistic().GetDestroyedEnemiesPercent());
		KillCounter (bonusKillsPercent, Singleton.GetStatistic().GetDestroyedBonusTargetsPercent());

		//Scaling sprites
		yield return StartCoroutine (SpriteZoom (enemyKillsMedal, MedalScale));
		yield return StartCoroutine (SpriteZoom (bossKillMedal, MedalScale));
		yield return StartCoroutine (SpriteZoom (bonusKillMedal, MedalScale));
		// Enemy and bonus coins appear only at 80 percent or more; the boss coin always appears.
		if(enemyCoin)
		{
			yield return StartCoroutine (SpriteZoom (enemyKillsCoin, CoinSound));
		}
		yield return StartCoroutine (SpriteZoom (bossKillCoin, CoinSound));
		if(bonusCoin)
		{
			yield return StartCoroutine (SpriteZoom (bonusKillsCoin, CoinSound));
		}

		//Update Module textures
		module1.spriteName = Singleton.GetModuleInfo().GetModuleInfo(mod1).ModuleTexture;
		
		//Update XML
		UpdateXML ();
	}

	/// <summary>
	/// Slides a flag from its current local position to local y 0, keeping x and z. t grows by
	/// twice UpdateController.realTime per step, so the slide ends once accumulated realTime
	/// reaches 0.5; Lerp clamps any overshoot past 1.
	/// </summary>
	private IEnumerator ShowFlags(GameObject flag)
	{
		Vector3 startPos = flag.transform.localPosition;
		Vector3 endPos = new Vector3(flag.transform.localPosition.x, 0, flag.transform.localPosition.z);
		float t = 0f;
		Singleton.GetAudioCS().PlayUnpitchedSound(FlagSound);
		while(t < 1f)
		{
			t += UpdateController.realTime * 2;
			flag.transform.localPosition = Vector3.Lerp(startPos, endPos, t);
			yield return UpdateController.CoroutineState();
		}
	}

	/// <summary>
	/// Chooses the enemy, bonus and mission medal sprites for the current difficulty and records
	/// completion tiers in the level record. Tiers are cumulative, so reaching tier 2 also marks 1
	/// and 0, and an upgrade point is granted only the first time tier 2 is reached.
	/// </summary>
	private void SetLabels()
	{
		//Enemies Destroyed
		if(Singleton.GetDifficulty().CurrentDifficulty == Difficulty.Difficulty_Level.easy)
		{
			// Thresholds are inclusive: 85 percent gives tier 2, the coin and, on first reach, one
			// upgrade point; 65 gives tier 1 and marks tiers 1 and 0; exactly 40 gives tier 0;
			// below 40 shows the _weiss sprite and records nothing.
			if(Singleton.GetStatistic().GetDestroyedEnemiesPercent() >= 80f)
			{
				enemyKillsMedal.spriteName = "Kills_Easy_2";
				enemyCoin = true;
				if(!xml.killsEasyCompleted[2])
				{
					savegame.UpgradePoints++;
					xml.killsEasyCompleted[2] = true;
					xml.killsEasyCompleted[1] = true;
					xml.killsEasyCompleted[0] = true;
				}
			}
			else if(Singleton.GetStatistic().GetDestroyedEnemiesPercent() >= 60f)
			{
				enemyKillsMedal.spriteName = "Kills_Easy_1";
				if(!xml.killsEasyCompleted[1])
				{
					xml.killsEasyCompleted[1] = true;
					xml.killsEasyCompleted[0] = true;
				}
			}
			else if(Singleton.GetStatistic().GetDestroyedEnemiesPercent() >= 40f)
			{
				enemyKillsMedal.spriteName = "Kills_Easy_0";
				if(!xml.killsEasyCompleted[0])
				{
					xml.killsEasyCompleted[0] = true;
				}
			}
			else
			{
				enemyKillsMedal.spriteName = "Kills_Easy_weiss";
			}
		}
		// Medium and hard repeat the same thresholds and tier rules with their own sprites and
		// completion arrays.
		if(Singleton.GetDifficulty().CurrentDifficulty == Difficulty.Difficulty_Level.medium)
		{
			if(Singleton.GetStatistic().GetDestroyedEnemiesPercent() >= 80f)
			{
				enemyKillsMedal.spriteName = "Kills_Medium_2";
				enemyCoin = true;
				if(!xml.killsMediumCompleted[2])
				{
					savegame.UpgradePoints++;
					xml.killsMediumCompleted[2] = true;
					xml.killsMediumCompleted[1] = true;
					xml.killsMediumCompleted[0] = true;
				}
			}
			else if(Singleton.GetStatistic().GetDestroyedEnemiesPercent() >= 60f)
			{
				enemyKillsMedal.spriteName = "Kills_Medium_1";
				if(!xml.killsMediumCompleted[1])
				{
					xml.killsMediumCompleted[1] = true;
					xml.killsMediumCompleted[0] = true;
				}
			}
			else if(Singleton.GetStatistic().GetDestroyedEnemiesPercent() >= 40f)
			{
				enemyKillsMedal.spriteName = "Kills_Medium_0";
				if(!xml.killsMediumCompleted[0])
				{
					xml.killsMediumCompleted[0] = true;
				}
			}
			else
			{
				enemyKillsMedal.spriteName = "Kills_Medium_weiss";
			}
		}
		if(Singleton.GetDifficulty().CurrentDifficulty == Difficulty.Difficulty_Level.hard)
		{
			if(Singleton.GetStatistic().GetDestroyedEnemiesPercent() >= 80f)
			{
				enemyKillsMedal.spriteName = "Kills_Hard_2";
				enemyCoin = true;
				if(!xml.killsHardCompleted[2])
				{
					savegame.UpgradePoints++;
					xml.killsHardCompleted[2] = true;
					xml.killsHardCompleted[1] = true;
					xml.killsHardCompleted[0] = true;
				}
			}
			else if(Singleton.GetStatistic().GetDestroyedEnemiesPercent() >= 60f)
			{
				enemyKillsMedal.spriteName = "Kills_Hard_1";
				if(!xml.killsHardCompleted[1])
				{
					xml.killsHardCompleted[1] = true;
					xml.killsHardCompleted[0] = true;
				}
			}
			else if(Singleton.GetStatistic().GetDestroyedEnemiesPercent() >= 40f)
			{
				enemyKillsMedal.spriteName = "Kills_Hard_0";
				if(!xml.killsHardCompleted[0])
				{
					xml.killsHardCompleted[0] = true;
				}
			}
			else
			{
				enemyKillsMedal.spriteName = "Kills_Hard_weiss";
			}
		}
		//Bonustargets Destroyed
		if(Singleton.GetDifficulty().CurrentDifficulty == Difficulty.Difficulty_Level.easy)
		{
			// Bonus targets use the same 40, 60 and 80 percent thresholds, setting bonusCoin
			// instead of enemyCoin.
			if(Singleton.GetStatistic().GetDestroyedBonusTargetsPercent() >= 80f)
			{
				bonusKillMedal.spriteName = "Bonus_Easy_2";
				bonusCoin = true;
				if(!xml.bonusEasyCompleted[2])
				{
					savegame.UpgradePoints++;
					xml.bonusEasyCompleted[2] = true;
					xml.bonusEasyCompleted[1] = true;
					xml.bonusEasyCompleted[0] = true;
				}
			}
			else if(Singleton.GetStatistic().GetDestroyedBonusTargetsPercent() >= 60f)
			{
				bonusKillMedal.spriteName = "Bonus_Easy_1";
				if(!xml.bonusEasyCompleted[1])
				{
					xml.bonusEasyCompleted[1] = true;
					xml.bonusEasyCompleted[0] = true;
				}
			}
			else if(Singleton.GetStatistic().GetDestroyedBonusTargetsPercent() >= 40f)
			{
				bonusKillMedal.spriteName = "Bonus_Easy_0";
				if(!xml.bonusEasyCompleted[0])
				{
					xml.bonusEasyCompleted[0] = true;
				}
			}
			else
			{
				bonusKillMedal.spriteName = "Bonus_Easy_weiss";
			}
		}
		if(Singleton.GetDifficulty().CurrentDifficulty == Difficulty.Difficulty_Level.medium)
		{
			if(Singleton.GetStatistic().GetDestroyedBonusTargetsPercent() >= 80f)
			{
				bonusKillMedal.spriteName = "Bonus_Medium_2";
				bonusCoin = true;
				if(!xml.bonusMediumCompleted[2])
				{
					savegame.UpgradePoints++;
					xml.bonusMediumCompleted[2] = true;
					xml.bonusMediumCompleted[1] = true;
					xml.bonusMediumCompleted[0] = true;
				}
			}
			else if(Singleton.GetStatistic().GetDestroyedBonusTargetsPercent() >= 60f)
			{
				bonusKillMedal.spriteName = "Bonus_Medium_1";
				if(!xml.bonusMediumCompleted[1])
				{
					xml.bonusMediumCompleted[1] = true;
					xml.bonusMediumCompleted[0] = true;
				}
			}
			else if(Singleton.GetStatistic().GetDestroyedBonusTargetsPercent() >= 40f)
			{
				bonusKillMedal.spriteName = "Bonus_Medium_0";
				if(!xml.bonusMediumCompleted[0])
				{
					xml.bonusMediumCompleted[0] = true;
				}
			}
			else
			{
				bonusKillMedal.spriteName = "Bonus_Medium_weiss";
			}
		}
		if(Singleton.GetDifficulty().CurrentDifficulty == Difficulty.Difficulty_Level.hard)
		{
			if(Singleton.GetStatistic().GetDestroyedBonusTargetsPercent() >= 80f)
			{
				bonusKillMedal.spriteName = "Bonus_Hard_2";
				bonusCoin = true;
				if(!xml.bonusHardCompleted[2])
				{
					savegame.UpgradePoints++;
					xml.bonusHardCompleted[2] = true;
					xml.bonusHardCompleted[1] = true;
					xml.bonusHardCompleted[0] = true;
				}
			}
			else if(Singleton.GetStatistic().GetDestroyedBonusTargetsPercent() >= 60f)
			{
				bonusKillMedal.spriteName = "Bonus_Hard_1";
				if(!xml.bonusHardCompleted[1])
				{
					xml.bonusHardCompleted[1] = true;
					xml.bonusHardCompleted[0] = true;
				}
			}
			else if(Singleton.GetStatistic().GetDestroyedBonusTargetsPercent() >= 40f)
			{
				bonusKillMedal.spriteName = "Bonus_Hard_0";
				if(!xml.bonusHardCompleted[0])
				{
					xml.bonusHardCompleted[0] = true;
				}
			}
			else
			{
				bonusKillMedal.spriteName = "Bonus_Hard_weiss";
			}
		}	
		//Bossaward
		if(Singleton.GetDifficulty().CurrentDifficulty == Difficulty.Difficulty_Level.easy)
		{
			// Reaching this screen always gives the top mission award; its upgrade point and tier
			// flags are granted only on the first win at this difficulty.
			bossKillMedal.spriteName = "Boss_Easy_2";
			if(!xml.missionEasyCompleted[2])
			{
				savegame.UpgradePoints++;
				xml.missionEasyCompleted[2] = true;
				xml.missionEasyCompleted[1] = true;
				xml.missionEasyCompleted[0] = true;
				
				// On scene 10 only, the first win at each difficulty reports PEACEMAKER with 1, 2
				// or 3 for easy, medium or hard.
				if (updateAchievments != null && Application.loadedLevel == 10)
	                updateAchievments(this, new AchievementArgs(GUIAchievementInfoCS.Achievement.PEACEMAKER, 1));
			}
		}
		if(Singleton.GetDifficulty().CurrentDifficulty == Difficulty.Difficulty_Level.medium)
		{
			bossKillMedal.spriteName = "Boss_Medium_2";
			if(!xml.missionMediumCompleted[2])
			{
				savegame.UpgradePoints++;
				xml.missionMediumCompleted[2] = true;
				xml.missionMediumCompleted[1] = true;
				xml.missionMediumCompleted[0] = true;
				
				if (updateAchievments != null && Application.loadedLevel == 10)
	                updateAchievments(this, new AchievementArgs(GUIAchievementInfoCS.Achievement.PEACEMAKER, 2));
			}
		}
		if(Singleton.GetDifficulty().CurrentDifficulty == Difficulty.Difficulty_Level.hard)
		{
			bossKillMedal.spriteName = "Boss_Hard_2";
			if(!xml.missionHardCompleted[2])
			{
				savegame.UpgradePoints++;
				xml.missionHardCompleted[2] = true;
				xml.missionHardCompleted[1] = true;
				xml.missionHardCompleted[0] = true;
				
				if (updateAchievments != null && Application.loadedLevel == 10)
	                updateAchievments(this, new AchievementArgs(GUIAchievementInfoCS.Achievement.PEACEMAKER, 3));
			}
		}
	}

	/// <summary>
	/// Shows a percentage rounded to a whole number by the F0 format, so 66.6 becomes 67%.
	/// </summary>
	private void KillCounter(UILabel label, float percent)
	{
		label.enabled = true;
		label.text = percent.ToString("F0")+"%";
	}

	/// <summary>
	/// Waits 0.33 seconds, then grows the sprite from zero to full scale with its sound. t grows by
	/// four times realTime per frame, so growth ends once accumulated realTime reaches 0.25.
	/// </summary>
	private IEnumerator SpriteZoom(UISprite sprite, AudioClip clip)
	{
		yield return new WaitForSeconds(0.33f);
		sprite.transform.localScale = Vector3.zero;
		sprite.enabled = true;
		Singleton.GetAudioCS().PlayUnpitchedSound(clip);
		float t = 0f;
		while(t < 1f)
		{
			t += UpdateController.realTime * 4;
			sprite.transform.localScale = Vector3.Slerp(Vector3.zero, Vector3.one, t);
			yield return null;
		}
	}

	/// <summary>
	/// Unlocks and names the level's module, then saves everything changed on this screen,
	/// including the level unlock, highscore, tiers and upgrade points; it runs last so the save
	/// includes the changes made by SetLabels.
	/// </summary>
	private void UpdateXML()
	{
		if(newMod)
		{
			newModule.enabled = true;
			module1.enabled = true;
			module1.spriteName = mod1.ToString ();

			ModuleXML module = savegame.Modules.Find(m => m.ModuleType == mod1);
			newModule.text = "NEW MODULE: " + Singleton.GetModuleInfo().GetModuleInfo(module.ModuleType).ModuleName;
			module.IsAvailable = true;
		}

        Singleton.GetXMLAS().SaveXML();
        // Scene 10 also starts fireworks and, ten seconds later, switches the GUI to the credits
        // state.
        if(Application.loadedLevel == 10)
        {
            Singleton.GetGameController().StartFireWorks();
			StartCoroutine(Credits());
        }
	}

    private IEnumerator Credits()
    {
        // WaitForSeconds uses scaled time, so this delay depends on Time.timeScale.
        yield return new WaitForSeconds(10f);        
        Singleton.GetGUICS().ProcessState(new GUIStateArgs(GUICS.GUIState.CREDITS));
    }
}
