/// <summary>
/// Handles the broadcast UpdateAchievementData and shows the chosen achievement's name as label
/// text.
/// </summary>
public class GUIIMAchievementName : GUILabel 
{
	public void UpdateAchievementData(GUIEventArgs e)
	{
		GUIIMAchievementArgs args = (GUIIMAchievementArgs)e;
		mUILabel.text = Singleton.GetAchievementInfo().GetAchievementInfo(args.Achievement).achievementName;
	}
}
