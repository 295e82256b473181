using UnityEngine;

    public class GUIIGNoHighscore : MonoBehaviour {

        public UILabel currentScore;
        public UILabel currentScoreName;
        public UILabel highScore;
        public UILabel highscoreName;

        public void SetLabels() {
        }
    }
