/// <summary>
/// contains achievement id and the three stars of the achievement.
/// </summary>
public class AchievementXML
{
	public AchievementXML ()
	{
	}
	
	/// <summary>
	/// unlocked holds one flag per star, created with three entries by default.
	/// </summary>
	public GUIAchievementInfoCS.Achievement achievement{ get; set; }

	public bool [] unlocked{ get; set; }
	
	public int Value{get;set;}
}
