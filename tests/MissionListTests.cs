/*
 * Checks the mission list and mission detail screens: which missions are open, saved highscores
 * and medals, the difficulty choice and the start button. Open holds the commands that reach the
 * list as one newline-joined string, and Lines splits it and appends the test's own commands.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MissionListTests : Play
{
	const string Open = "wait 2\nclick Menu_Missions\nwait 2";

	static string[] Lines(string s, params string[] more) { return s.Split('\n').Concat(more).ToArray(); }

	[Fact]
	public void OnlyTheFirstMissionIsOpenOnAFreshSave()
	{
		string output = Run("Menu", Lines(Open, "show", "click Mission2_Button", "show"));
		Assert.Contains("sprite Mission1_Sprite MissionButton\n", output);
		// A locked mission is drawn at alpha 0.1 and its button's collider is off.
		Assert.Contains("sprite Mission2_Sprite MissionButton alpha 0.1", output);
		Assert.Contains("refused Mission2_Button: collider off", output);
		Assert.DoesNotContain("state MISSIONS2", output);
	}

	[Fact]
	public void AnOpenMissionShowsItsSavedHighscoreAndMedals()
	{
		Prepare(save =>
		{
			LevelXML level = save.Levels.Single(l => l.mission == Missions.Mission.MISSION3);
			level.unlocked = true;
			level.highscoreHard = new HighscoreXML("Ace", 4200);
			// With kill tiers 0 and 1 and mission tier 2 set on hard, the medal sprites carry
			// index 1 and 2. Easy has no highscore and shows 0, and the bonus medal with nothing
			// earned is dimmed.
			level.killsHardCompleted[0] = level.killsHardCompleted[1] = true;
			level.missionHardCompleted[2] = true;
		});

		string output = Run("Menu", Lines(Open, "click Mission3_Button", "wait 2", "show"));
		Assert.Contains("label Mission_Name \"START MISSION 3\"", output);
		Assert.Contains("label Mission_Description \"Briefing of mission 3.\"", output);
		Assert.Contains("label Score_hard \"4200\"", output);
		Assert.Contains("label Score_easy \"0\"", output);
		Assert.Contains("sprite Medal_KILL_hard Kills_Hard_1\n", output);
		Assert.Contains("sprite Medal_BOSS_hard Boss_Hard_2\n", output);
		Assert.Contains("sprite Medal_BONUS_hard Bonus_Hard_weiss alpha 0.1", output);
	}

	[Fact]
	public void TheChosenDifficultyLightsItselfAndIsSaved()
	{
		string output = Run("Menu", Lines(Open, "click Mission1_Button", "wait 2", "click Difficulty_hard", "show"));
		Assert.Contains("sprite Difficulty_hard_Sprite Difficulty_hard\n", output);
		Assert.Contains("sprite Difficulty_easy_Sprite Difficulty_easy alpha 0.5", output);
		Assert.Contains("<Difficulty>hard</Difficulty>", PlayerPrefs.GetString("xml"));
	}

	[Fact]
	public void TheStartButtonLoadsTheMissionOnce()
	{
		// Start is clicked twice in a row; the second click must not start another load.
		string output = Run("Menu", Lines(Open, "click Mission1_Button", "wait 2", "click Mission_Start", "click Mission_Start", "wait 0.5", "show", "wait 4"));
		Assert.Contains("state NONE\n", output);
		Assert.DoesNotContain("label Missions2_", output);
		int start = output.IndexOf("sound MissionStart");
		Assert.True(start > 0);
		// The first and last MissionStart sounds are the same occurrence, so the sound played
		// once.
		Assert.Equal(start, output.LastIndexOf("sound MissionStart"));
		Assert.Contains("scene Mission1 1", output.Substring(start));
	}
}
