/*
 * Fills a result panel that compares this run's score with the saved one for the loaded mission.
 */
using System.Linq;
using UnityEngine;

    public class GUIIGNoHighscore : MonoBehaviour {

        public UILabel currentScore;
        public UILabel currentScoreName;
        public UILabel highScore;
        public UILabel highscoreName;

        /// <summary>
        /// Shows the run's score beside the mission's saved highscore for the current difficulty.
        /// </summary>
        public void SetLabels() {
            // The loaded scene index is cast to a mission, and First throws if no saved level
            // matches.
            LevelXML level = Singleton.GetXMLAS().SaveGame.Levels.First(l => l.mission == (Missions.Mission)Application.loadedLevel);
            // Easy is the fallback when the difficulty is neither medium nor hard.
            HighscoreXML saved = level.highscoreEasy;
            if (Singleton.GetDifficulty().CurrentDifficulty == Difficulty.Difficulty_Level.medium) {
                saved = level.highscoreMedium;
            }
            else if (Singleton.GetDifficulty().CurrentDifficulty == Difficulty.Difficulty_Level.hard) {
                saved = level.highscoreHard;
            }
            currentScoreName.text = "SCORE";
            currentScore.text = Singleton.GetStatistic().Score.ToString();
            highscoreName.text = saved.Name;
            highScore.text = saved.Score.ToString();
        }
    }
