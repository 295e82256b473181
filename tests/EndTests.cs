/*
 * Plays missions to their ends: pausing, losing lives until defeat, returning to the menu, victory
 * rewards, rating, the first-mission help, the portal sign-in callback and the last mission's
 * credits. Begin reaches action after the intro, and HelpSeen marks the in-game help seen so it
 * does not pause play. DestroyShip deals damage far beyond full armor. Run(null, ...) carries on
 * in the scene already loaded, so state found by one call is checked after the next.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class EndTests : Play
{
	/// <summary>
	/// Waits out the loading screen, starts the intro and lets the ship reach action.
	/// </summary>
	static readonly string[] Begin = { "wait 6", "click Intro_Start", "wait 4" };

	static void HelpSeen(SaveGame save) { save.Help.ingameHelp = true; }

	/// <summary>
	/// 1000 damage is ten times the 100 hitpoints a fresh ship shows, so one call costs a life.
	/// </summary>
	static void DestroyShip() { Object.FindObjectOfType<PlayershipCS>().armor.ApplyDamage(1000f); }

	[Fact]
	public void TheBackKeyPausesEverythingAndResumes()
	{
		Prepare(HelpSeen);
		Run("Mission1", Begin.Concat(new[] { "key Escape", "wait 1" }).ToArray());
		Transform camera = GameObject.Find("GameControl_Camera(Z Movement)").transform;
		// The camera's z is sampled after pausing; it must stay put during the pause and grow once
		// play resumes.
		float z = camera.position.z;
		Assert.Contains("state PAUSE", Run(null, "wait 2", "show"));
		Assert.Equal(z, camera.position.z);
		Assert.Contains("state ACTION", Run(null, "key Escape", "wait 1", "show"));
		Assert.True(camera.position.z > z);
	}

	[Fact]
	public void ALostLifeRespawnsTheShipUnhurtAndTheLastLeadsToDefeat()
	{
		Prepare(HelpSeen);
		Run("Mission1", Begin);
		MeshRenderer mesh = GameObject.Find("Playerfighter_Mesh").GetComponent<MeshRenderer>();
		DestroyShip();
		bool blinked = false;
		// Sixty frames are watched and any frame with the mesh hidden counts, since a blink may
		// last a single frame.
		for (int i = 0; i < 60; i++) { Commands.Frame(); blinked |= !mesh.enabled; }
		Assert.True(blinked);
		string output = Run(null, "show");
		Assert.DoesNotContain("sprite Life3", output);
		Assert.Contains("sprite Life2", output);
		PlayershipCS ship = Object.FindObjectOfType<PlayershipCS>();
		Assert.True(ship.armor.isInvulnerable);
		Assert.Equal(100f, ship.armor.hitpoints);
		// Two seconds later the invulnerability has ended and the mesh is shown again.
		Run(null, "wait 2");
		Assert.False(ship.armor.isInvulnerable);
		Assert.True(mesh.enabled);

		output = "";
		// Three more losses follow the first. Each three-second wait outlasts the invulnerability
		// seen ending within two seconds, so every hit lands.
		for (int i = 0; i < 3; i++) { DestroyShip(); output += Run(null, "wait 3"); }
		output += Run(null, "show");
		Assert.Contains("state DEATH", output);
		Assert.Contains("sound Defeat", output);
		// Ten more seconds on the death screen must raise no exception.
		Assert.DoesNotContain("exception", Run(null, "wait 10"));
		Assert.Contains("scene Mission1 1", Run(null, "click Death_Restart", "wait 1"));
	}

	[Fact]
	public void TheMenuButtonSavesAndGoesBackToTheMenu()
	{
		Prepare(HelpSeen);
		string output = Run("Mission1", Begin.Concat(new[] { "click Action_Help", "key Escape", "wait 1", "click Pause_Menu", "wait 3" }).ToArray());
		Assert.Contains("scene Menu 11", output);
	}

	[Fact]
	public void VictoryRewardsTheRunUnlocksTheNextMissionAndAModuleAndAddsNoPointsTwice()
	{
		Prepare(HelpSeen);
		// The walkthrough from LevelTests plays Mission1 to victory, and the run's score is read
		// from the victory label.
		string output = Run("Mission1", LevelTests.Walkthrough().Concat(new[] { "wait 5", "show" }).ToArray());
		Match score = Regex.Match(output, "label Victory_Score \"SCORE - (\\d+)\"");
		Assert.True(score.Success);
		Assert.Contains("external kongregate.stats.submit MISSION1 " + score.Groups[1].Value, output);
		Assert.Equal(0, int.Parse(score.Groups[1].Value) % 3);
		Assert.Contains("label Victory_NewModule \"NEW MODULE: ADRENALINE\"", output);
		Assert.Contains("sprite Victory_BossMedal Boss_Easy_2", output);
		SaveGame save = Object.FindObjectOfType<XMLAS>().SaveGame;
		int points = save.UpgradePoints;
		Assert.True(points >= 1);
		// Victory unlocks MISSION2, makes ADRENALINE available and writes the new points to the
		// saved XML.
		Assert.True(save.Levels.Single(l => l.mission == Missions.Mission.MISSION2).unlocked);
		Assert.True(save.Modules.Single(m => m.ModuleType == ObjectPoolCS.ModuleType.ADRENALINE).IsAvailable);
		Assert.Contains("<UpgradePoints>" + points + "</UpgradePoints>", PlayerPrefs.GetString("xml"));

		output = Run(null, "click Victory_Menu", "wait 4", "click Menu_Missions", "wait 2", "show");
		// No alpha suffix after the sprite name means the second mission's button is no longer
		// dimmed.
		Assert.Contains("sprite Mission2_Sprite MissionButton\n", output);

		// Winning the same mission again must leave the points as they were after the first
		// victory.
		Run("Mission1", LevelTests.Walkthrough().Concat(new[] { "wait 5" }).ToArray());
		Assert.Equal(points, Object.FindObjectOfType<XMLAS>().SaveGame.UpgradePoints);
	}

	[Fact]
	public void RatingOpensTheLinkAndRemembersTheAnswer()
	{
		Prepare(HelpSeen);
		Run("Mission1", LevelTests.Walkthrough().Concat(new[] { "wait 5", "click Victory_Rate", "wait 1" }).ToArray());
		string output = Run(null, "click Rating_Yes", "wait 1", "show");
		Assert.Contains("url https://www.example.com/rate", output);
		Assert.Contains("state CREDITS", output);
		Assert.True(Object.FindObjectOfType<XMLAS>().SaveGame.Help.rateUs);
	}

	[Fact]
	public void TheFirstMissionShowsItsHelpOnceAndPausesUntilItIsDismissedWhateverTheBackKey()
	{
		// There is no HelpSeen here, so the help shows. Two back-key presses neither enter the
		// pause state nor lift the help's own pause.
		string output = Run("Mission1", Begin.Concat(new[] { "key Escape", "key Escape", "show" }).ToArray());
		Assert.Contains("label Action_Help_Label", output);
		Assert.DoesNotContain("state PAUSE", output);
		Assert.True(GUIIGPause.Pause);
		Assert.Contains("refused Fire_Button: collider off", Run(null, "click Fire_Button"));
		// Dismissing the help resumes play, and within eight seconds the first formation arrives.
		output = Run(null, "click Action_Help", "wait 8");
		Assert.False(GUIIGPause.Pause);
		Assert.Contains("sound FormationArrives", output);
		// The help seen flag was saved, so a new run of the mission starts without the help.
		Assert.DoesNotContain("Action_Help", Run("Mission1", Begin.Concat(new[] { "show" }).ToArray()));
	}

	[Fact]
	public void ThePortalsSignInCallbackReachesTheObjectNamedInTheEvalWhichIsBuiltOnce()
	{
		Prepare(HelpSeen);
		string output = Run("Splash", "wait 12");
		// The splash prints an eval that passes a name to initAPI; the regex takes that name so
		// the callback can be sent to it.
		string name = Regex.Match(output, "eval .*initAPI\\('(\\w+)'").Groups[1].Value;
		output += Run(null, "send " + name + " OnKongregateAPILoaded \"7|name|token\"", "click Menu_Missions", "wait 2", "click Mission1_Button",
			"wait 2", "click Mission_Start", "wait 10", "click Intro_Start", "wait 4", "key Escape", "wait 1", "click Pause_Menu", "wait 4");
		// Only the output after the mission load is searched, checking that returning to the menu
		// plays the intro music.
		Assert.Contains("scene Menu 11\nmusic IntroMusic\n", output.Substring(output.IndexOf("scene Mission1 1")));
		// A single eval over the whole session, across scene changes, shows the callback object is
		// created once.
		Assert.Single(Regex.Matches(output, "eval "));
		Assert.DoesNotContain("no active object", output);
		Assert.DoesNotContain("exception", output);
	}

	[Fact]
	public void TheLastMissionsVictoryFiresFireworksAndThenShowsTheCredits()
	{
		Prepare(HelpSeen);
		// The Mission1 walkthrough is played on Mission10, the last mission.
		string output = Run("Mission10", LevelTests.Walkthrough().Concat(new[] { "wait 5", "show" }).ToArray());
		Assert.Contains("state VICTORY", output);
		Assert.DoesNotContain("Victory_NewModule", output);
		// Ten seconds later the credits replace the victory screen while the fireworks still play.
		Assert.Contains("state CREDITS", Run(null, "wait 10", "show"));
		Assert.True(GameObject.Find("Fireworks(Clone)").GetComponent<ParticleSystem>().isPlaying);
	}

	[Fact]
	public void TheLiteDefeatScreenShowsTheRunsScoreBesideTheSavedHighscore()
	{
		// The run only dies, so its score of 0 stays below the saved easy highscore of 900, and
		// defeat shows the no-highscore variant.
		Prepare(save => { HelpSeen(save); save.Levels.Single(l => l.mission == Missions.Mission.MISSION10).highscoreEasy = new HighscoreXML("Ace", 900); });
		Run("Mission10", Begin);
		string output = "";
		// Four losses, each followed by a three-second wait, end Mission10 in defeat.
		for (int i = 0; i < 4; i++) { DestroyShip(); output += Run(null, "wait 3"); }
		output += Run(null, "show");
		Assert.Contains("state DEATH", output);
		Assert.Contains("sound Defeat", output);
		// Time stands still on the defeat screen.
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("label NoHighscore_ScoreName \"SCORE\"", output);
		Assert.Contains("label NoHighscore_Score \"0\"", output);
		Assert.Contains("label NoHighscore_HighscoreName \"Ace\"", output);
		Assert.Contains("label NoHighscore_Highscore \"900\"", output);
		Assert.DoesNotContain("NewHighscore_", output);
	}
}
