/*
 * Plays Mission1 to check formations, scoring, pick-ups, the boss stages and the level check.
 * Walkthrough reads a recorded list of commands, and tests cut it at marker lines to stop just
 * before a moment and check it. DropOnShip puts a pick-up where the ship is, so a pick-up can be
 * tested without killing enemies first.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Object = UnityEngine.Object;
using Xunit;

public class LevelTests : Play
{
	static readonly string[] Begin = { "wait 6", "click Intro_Start", "wait 4" };

	public static string[] Walkthrough()
	{
		// The path resolves against the test binaries' folder, so the data file must be copied
		// there; EndTests plays the same list.
		return File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "data", "Mission1Walkthrough.txt"));
	}

	static GameObject Ship() { return Object.FindObjectOfType<PlayershipCS>().gameObject; }

	/// <summary>A pick-up from its pool, dropped where the ship is, as DropCollectable drops one.</summary>
	static void DropOnShip(ObjectPoolCS.PoolType type)
	{
		// The pick-up is taken at the ship's transform and the Drop message is sent right after,
		// so it starts from the ship's position.
		GameObject pickUp = ObjectPoolCS.GetObjectPool(type).GetObject(Ship().transform);
		pickUp.SendMessage("Drop");
	}

	[Fact]
	public void ATriggerStartsItsFormationWhenItComesOnCamera()
	{
		Prepare(save => save.Help.ingameHelp = true);
		string output = Run("Mission1", Begin.Concat(new[] { "wait 2" }).ToArray());
		// Two seconds into action the first trigger is not yet on camera; six seconds later each
		// fighter of the formation has announced itself.
		Assert.DoesNotContain("sound FormationArrives", output);
		output = Run(null, "wait 6");
		Assert.Equal(Scenes.FightersPerFormation, Regex.Matches(output, "sound FormationArrives").Count);
		Assert.Equal(Scenes.FightersPerFormation, GameObject.Find("Formation0").GetComponentsInChildren<Warship>().Length);
	}

	[Fact]
	public void AKillScoresTimesTheDifficultyAndThePickUpMultiplier()
	{
		Prepare(save => { save.Help.ingameHelp = true; save.Difficulty = Difficulty.Difficulty_Level.hard; });
		Run("Mission1", Begin);
		DropOnShip(ObjectPoolCS.PoolType.COLLECTABLE_MULTIPLICATOR);
		// Half a second lets the ship collect the multiplier dropped on it.
		string output = Run(null, "wait 0.5", "show");
		Assert.Contains("sound PickUpMULTIPLICATOR", output);
		// Fire is clicked on and later off, and the kills in between are scored.
		output = Run(null, "wait 5.5", "click Fire_Button", "wait 2.5", "click Fire_Button", "wait 1", "show");
		// The expected score is FightersPerFormation × 100 × 3 × 2, which is 600 per fighter: 100
		// times 3 on hard and 2 for the multiplier. The backslash-n is the escaped newline in the
		// printed label.
		Assert.Contains("label Score_Label \"SCORE - " + Scenes.FightersPerFormation * 100 * 3 * 2 + "\\nX2\"", output);
		Assert.Contains("external kongregate.stats.submit SHOT", output);
	}

	[Fact]
	public void TheFiftiethKillDropsTheMultiplierWithItsHelpFlyingIntoItDoublesTheScoreAndPickUpsLeftBehindGo()
	{
		Prepare(save => save.Help.ingameHelp = true);
		string[] play = Walkthrough();
		// Play stops just before the walkthrough's marker line.
		int multiplier = Array.IndexOf(play, "# multiplier");
		string output = Run("Mission1", play.Take(multiplier).Concat(new[] { "show" }).ToArray());
		Assert.Contains("label FloatingText(Clone) \"SCOREMULTIPLICATOR COLLECTABLE\"", output);
		// The marker line is skipped and only the line after it runs, which must bring the ship
		// onto the multiplier.
		output = Run(null, play[multiplier + 1], "show");
		Assert.Contains("sound PickUpMULTIPLICATOR", output);
		Assert.Contains("\\nX2\"", output);
		Assert.DoesNotContain("SCOREMULTIPLICATOR", output);
		// Healing and cooling pick-ups left on the field must be gone by then.
		Assert.False(GameObject.Find("Collectable_HEALING(Clone)") || GameObject.Find("Collectable_COOLING(Clone)"));
	}

	[Fact]
	public void AHealingPickUpRepairsTheArmor()
	{
		Prepare(save => save.Help.ingameHelp = true);
		Run("Mission1", Begin);
		Armor armor = Ship().GetComponent<Armor>();
		armor.hitpoints = 40;
		DropOnShip(ObjectPoolCS.PoolType.COLLECTABLE_HEALING);
		string output = Run(null, "wait 6");
		Assert.Contains("sound PickUpHEALING", output);
		// From 40 the pick-up brings the armor to 90, checked to one decimal place.
		Assert.Equal(90f, armor.hitpoints, 1);
		Assert.False(GameObject.Find("Collectable_HEALING(Clone)"));
	}

	[Fact]
	public void TheBossIsFoughtInStagesAndItsEndBringsVictory()
	{
		Prepare(save => save.Help.ingameHelp = true);
		string[] play = Walkthrough();
		// The last leftward steer in the walkthrough marks where the core fight begins; play runs
		// up to it.
		int core = Array.FindLastIndex(play, l => l.StartsWith("axis Horizontal -1"));
		string output = Run("Mission1", play.Take(core).ToArray());
		Assert.Contains("music BossMusic", output);
		Assert.DoesNotContain("vibrate", output);
		// By then both side parts are gone and only the core's hull takes hits, with no victory
		// yet.
		Assert.False(GameObject.Find("Boss_Left") || GameObject.Find("Boss_Right"));
		Assert.True(GameObject.Find("Boss_Core_Hull").GetComponent<Collider>().enabled);
		Assert.DoesNotContain("state VICTORY", Run(null, "show"));

		output = Run(null, play.Skip(core).Concat(new[] { "show" }).ToArray());
		Assert.False(GameObject.Find("Boss_Core"));
		Assert.Contains("state VICTORY", output);
		Assert.Contains("external kongregate.stats.submit MISSION1", output);
	}

	[Fact]
	public void TheLevelCheckCountsTheShipsAndBonusTargetsAndRenamesTheContainersInZOrderAndClearFieldRemovesAField()
	{
		// The field is cleared first, so the level check runs on a level without its object field
		// container.
		Assert.Contains("warning Clearing field", Run("Mission1", "wait 1", "send ObjectField ClearField", "send LevelStructure CheckLevel"));
		Assert.False(GameObject.Find("ObjectField_Container"));
		CheckLevelStructure check = Object.FindObjectOfType<CheckLevelStructure>();
		// The counts are six formations of HAWK fighters and one bonus target.
		Assert.Equal(6 * Scenes.FightersPerFormation, check.totalShips);
		Assert.Equal(6 * Scenes.FightersPerFormation, check.fighterCount[ObjectPoolCS.FighterType.HAWK]);
		Assert.Equal(1, check.bonusTargets);
		var names = GameObject.Find("LevelStructure").transform.Cast<Transform>().Select(t => t.name).ToList();
		// Containers are renamed with their place in z order and their event kind, so index 1 is a
		// formation event and index 8 a freighter event.
		Assert.Equal("EventTriggerContainer_1_FormationEvent", names[1]);
		Assert.Equal("EventTriggerContainer_8_FreighterEvent", names[8]);
	}
}
