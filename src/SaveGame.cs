/*
 * Root object serialized as the whole save: settings, upgrade points, difficulty, lists of module
 * categories, modules, levels and achievements, and the help flags. Each list getter creates an
 * empty list on first read, so code can call Add directly and a save without that element still
 * reads as an empty list.
 */
using System.Collections.Generic;

/// <summary>
/// Save game - is used as master XML! Contains lists from the inherited XMLs
/// </summary>
public class SaveGame
{
	public bool MusicMute{ get; set; }
	
	public bool SoundMute{ get; set; }

	public bool Vibration{ get; set; }

	public ControlSettingsButton.Control Control{ get; set; }

	public int UpgradePoints{ get; set; }

	public Difficulty.Difficulty_Level Difficulty{ get; set; }

	private List<Module.ModuleCategory> mModuleCategorys;
	/// <summary>
	/// Setting null is allowed; the next read replaces it with a new empty list.
	/// </summary>
	public List<Module.ModuleCategory> ModuleCategorys{ 
		get{ 
			if (mModuleCategorys == null) {
				mModuleCategorys = new List<Module.ModuleCategory>();
			}
			return mModuleCategorys;
		}
		set{mModuleCategorys = value;}
	}

	private List<ModuleXML> mModules;
	public List<ModuleXML> Modules{ 
		get{ 
			if (mModules == null) {
				mModules = new List<ModuleXML>();
			}
			return mModules;
		}
		set{mModules = value;}
	}

	private List<LevelXML> mLevels;
	public List<LevelXML> Levels{ 
		get{ 
			if (mLevels == null) {
				mLevels = new List<LevelXML>();
			}
			return mLevels;
		}
		set{mLevels = value;}
	}

	private List<AchievementXML> mAchievements;
	public List<AchievementXML> Achievements{ 
		get{ 
			if (mAchievements == null) {
				mAchievements = new List<AchievementXML>();
			}	
			return mAchievements;
		}
		set{mAchievements = value;}
	}

	private HelpXML help;
	/// <summary>
	/// Unlike the lists, this stays null until assigned; the default save assigns it.
	/// </summary>
	public HelpXML Help{
		get{ return help;}
		set{help = value;}
	}
}
