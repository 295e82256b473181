/// <summary>
/// State-change event data that also names which achievement the detail screen shows. The grid
/// button passes score 0.
/// </summary>
public class GUIIMAchievementArgs : GUIStateArgs
{ 
    public GUIIMAchievementArgs(GUICS.GUIState state, GUIAchievementInfoCS.Achievement achievement, int score) : base(state)
    {
        Achievement = achievement;
		Score = score;
    }
    public GUIAchievementInfoCS.Achievement Achievement
    {
        get; 
        private set;
    }
	
	public int Score
	{
		get; 
		private set;
	}
}
