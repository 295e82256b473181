/// <summary>
/// Handles the broadcast UpdateAchievementData and shows the chosen achievement's description. The
/// event must be GUIIMAchievementArgs, otherwise the cast throws.
/// </summary>
public class GUIIMAchievementDescription : GUILabel 
{
	public void UpdateAchievementData(GUIEventArgs e)
	{
		GUIIMAchievementArgs args = (GUIIMAchievementArgs)e;
		mUILabel.text = Singleton.GetAchievementInfo().GetAchievementInfo(args.Achievement).achievementDescription;
	}
}
