/*
 * Starts a minimal scene whose XMLAS has no default modules and every mission but NONE as a level,
 * and checks that a first start stores a default save with only MISSION1 unlocked and that a saved
 * change is read back by the next start.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SaveTests : Play
{
	static XMLAS Start()
	{
		Engine.Reset();
		Engine.AddScene("Save", () =>
		{
			XMLAS xml = new GameObject("XMLAS").AddComponent<XMLAS>();
			xml.Modules = new System.Collections.Generic.List<DefaultModule>();
			xml.Levels = Enum.GetValues(typeof(Missions.Mission)).Cast<Missions.Mission>().Where(m => m != Missions.Mission.NONE).ToList();
		});
		Engine.LoadNow(0);
		return UnityEngine.Object.FindObjectOfType<XMLAS>();
	}

	[Fact]
	public void FirstStartWritesTheDefaultSaveAndTheNextLoadsIt()
	{
		SaveGame first = Start().SaveGame;
		Assert.NotEqual("", PlayerPrefs.GetString("xml"));
		Assert.True(first.Levels.Single(l => l.mission == Missions.Mission.MISSION1).unlocked);
		Assert.All(first.Levels.Where(l => l.mission != Missions.Mission.MISSION1), l => Assert.False(l.unlocked));
		Assert.All(first.Achievements, a => Assert.Equal(new bool[3], a.unlocked));

		first.UpgradePoints = 7;
		XMLCS.SaveFile(first);
		// Start resets the engine before loading again, so the 7 has to come back from the stored
		// save.
		Assert.Equal(7, Start().SaveGame.UpgradePoints);
	}
}
