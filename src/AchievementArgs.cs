/// <summary>
/// Event data naming which achievement to advance and by how much; GUIAchievementInfoCS adds Score
/// to that achievement's stored value.
/// </summary>
public class AchievementArgs : GUIEventArgs
{ 
    public AchievementArgs(GUIAchievementInfoCS.Achievement achievement, int score)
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
