/// <summary>
/// Level 
/// Contains all needed information for every level separated into sub XMLs!
/// </summary>
public class LevelXML
{	
	/// <summary>
	/// XmlSerializer, which XMLCS uses for saving and loading, needs this parameterless
	/// constructor.
	/// </summary>
	public LevelXML ()
	{
	}

	public HighscoreXML highscoreEasy { get; set; }
	
	public HighscoreXML highscoreMedium { get; set; }
	
	public HighscoreXML highscoreHard { get; set; }
	
	public Missions.Mission mission { get; set; }

	/// <summary>
	/// False unless set; the default save unlocks only MISSION1.
	/// </summary>
	public bool unlocked { get; set; }

	/// <summary>
	/// Each completion array holds three flags; the default save allocates bool[3] for every
	/// difficulty, all false.
	/// </summary>
	public bool[] missionEasyCompleted { get; set; }

	public bool[] missionMediumCompleted { get; set; }

	public bool[] missionHardCompleted { get; set; }

	public bool[] bonusEasyCompleted { get; set; }

	public bool[] bonusMediumCompleted { get; set; }

	public bool[] bonusHardCompleted { get; set; }

	public bool[] killsEasyCompleted { get; set; }

	public bool[] killsMediumCompleted { get; set; }

	public bool[] killsHardCompleted { get; set; }
}
