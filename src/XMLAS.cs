using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// XML It - does the interaction between the XML file(s) and the game(s). Loads and saves the XML file in their format.
/// </summary>
public class XMLAS : MonoBehaviour, IXMLAS {
	public bool Reset;

	public SaveGame SaveGame{ get; set;}

	public List<DefaultModule> Modules;
	public List<Missions.Mission> Levels;

	private List<IInfo> info;

	/// <summary>
	/// Awake this instance to check for the save file.
	/// </summary>
	void Awake(){
		// Info components are gathered before loading so each can read the save once it exists.
		info = InterfaceController.GetInterfaces<IInfo> (gameObject);
		LoadXML ();
	}

	#region XML Save and Load
	/// <summary>
	/// Saves the file!
	/// </summary>
	public void SaveXML () {
		XMLCS.SaveFile (SaveGame);
	}

	/// <summary>
	/// Resets the applicated XML to the prefered default phase!
	/// </summary>
	public void ResetXML()
	{
		// Clearing first and then rebuilding writes the defaults straight back to preferences.
		XMLCS.DeleteFile();
		CreateDefaultSaveGame ();
	}

	/// <summary>
	/// Loads the file from PlayerPrefs!
	/// </summary>
	private void LoadXML()
	{
		// An empty stored string, as after DeleteFile or on first run, means build and save
		// defaults instead of deserialising.
		if (PlayerPrefs.GetString ("xml").Equals (string.Empty)) {
			CreateDefaultSaveGame();
		}else{
			// The new instance only supplies the type; a malformed stored string makes
			// deserialisation throw here.
			SaveGame = (SaveGame) XMLCS.LoadFile (new SaveGame ());
		}

		// Runs after both branches, so every info component sees a populated SaveGame.
		info.ForEach(i => {
			i.InitializeInfo();
		});
	}
	#endregion
	#region Create
	/// <summary>
	/// Creates the default save game!
	/// </summary>
	private void CreateDefaultSaveGame ()
	{
			SaveGame = new SaveGame ();
			SaveGame.Help = new HelpXML();
			SaveGame.Help.bay1Help = false;
			SaveGame.Help.bay2Help = false;
			SaveGame.Help.ingameHelp = false;
			SaveGame.ModuleCategorys.Add(Module.ModuleCategory.WEAPON);
			SaveGame.ModuleCategorys.Add (Module.ModuleCategory.RECHARGEABLE);
			SaveGame.ModuleCategorys.Add(Module.ModuleCategory.SUPPORT);
	
			// Module and level order in the save follows the inspector list order.
			Modules.ForEach (mo => {
				SetModules (mo);
			});
			Levels.ForEach (mi => {
				SetMissions (mi);
			});
			SetAchievements ();
			SaveGame.UpgradePoints = 0;
			SaveGame.SoundMute = false;
			SaveGame.MusicMute = false;
		    SaveGame.Vibration = false;
		    SaveGame.Control = ControlSettingsButton.Control.TOUCHRELATIVE;
			// Defaults are persisted at once, so the next start loads them instead of rebuilding.
			XMLCS.SaveFile (SaveGame);
	}

	/// <summary>
	/// Sets the modules.
	/// </summary>
	/// <param name="module">Module.</param>
	private void SetModules (DefaultModule module)
	{
		SaveGame.Modules.Add (new ModuleXML (module));
	}

	/// <summary>
	/// Sets the missions.
	/// </summary>
	/// <param name="mission">Mission.</param>
	private void SetMissions (Missions.Mission mission)
	{
		LevelXML levelXML = new LevelXML ();

		levelXML.mission = mission;
		
		if (levelXML.mission == Missions.Mission.MISSION1) {
			levelXML.unlocked = true;
		}

		levelXML.highscoreEasy = new HighscoreXML ("Uber Gamer", 0);
		levelXML.highscoreMedium = new HighscoreXML ("Uber Gamer", 0);
		levelXML.highscoreHard = new HighscoreXML ("Uber Gamer", 0);

		levelXML.killsEasyCompleted = new bool[3];
		levelXML.killsMediumCompleted = new bool[3];
		levelXML.killsHardCompleted = new bool[3];

		levelXML.bonusEasyCompleted = new bool[3];
		levelXML.bonusMediumCompleted = new bool[3];
		levelXML.bonusHardCompleted = new bool[3];

		levelXML.missionEasyCompleted = new bool[3];
		levelXML.missionMediumCompleted = new bool[3];
		levelXML.missionHardCompleted = new bool[3];

		SaveGame.Levels.Add (levelXML);
	}

	/// <summary>
	/// Sets the achievements.
	/// </summary>
	private void SetAchievements ()
	{
		// One entry per enum value, each with three locked stars.
		foreach(GUIAchievementInfoCS.Achievement achi in Enum.GetValues(typeof(GUIAchievementInfoCS.Achievement))) {
			AchievementXML achievement = new AchievementXML();
				achievement.achievement = achi;
				achievement.unlocked = new bool[3];
			SaveGame.Achievements.Add (achievement);
		}
	}
	#endregion
}
