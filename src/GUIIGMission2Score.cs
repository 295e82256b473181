/*
 * Shows the saved high score at one difficulty for the mission carried in the event args.
 * UpdateMissionData casts its argument to GUIIMMissionArgs, takes the first saved level whose
 * mission matches and writes that level's high score for this component's difficulty into the
 * label.
 */
using System.Linq;

public class GUIIGMission2Score : GUILabel
{
    public Difficulty.Difficulty_Level difficulty;

    public void UpdateMissionData(GUIEventArgs e)
    {
        GUIIMMissionArgs args = (GUIIMMissionArgs)e;
        switch (difficulty)
        {
            case Difficulty.Difficulty_Level.easy:
                // First throws InvalidOperationException when no saved level matches the mission.
                mUILabel.text = Singleton.GetXMLAS().SaveGame.Levels.First(l => l.mission == args.Mission).highscoreEasy.Score.ToString();
                break;
            case Difficulty.Difficulty_Level.medium:
                mUILabel.text = Singleton.GetXMLAS().SaveGame.Levels.First(l => l.mission == args.Mission).highscoreMedium.Score.ToString();
                break;
            case Difficulty.Difficulty_Level.hard:
                mUILabel.text = Singleton.GetXMLAS().SaveGame.Levels.First(l => l.mission == args.Mission).highscoreHard.Score.ToString();
                break;
        }
    }
}
