/*
 * HUD score line that rebuilds its label from a prefix, the score and a multiplier suffix.
 */
using UnityEngine;
using System.Text;

    public class GUIIGScore : MonoBehaviour, IGUIComponent {

        public GUILabel score;
        private StringBuilder scoreSB = null;

        private string scorePrefix = "SCORE - ";
        private string multiSuffix = "\nX0";
        private int lastScore = 0;

        public void InitializeGUIComponent() {
            scoreSB = new StringBuilder();
            scoreSB.Append(score.mUILabel.text);
        }

        public void UpdateScore(int score) {
            lastScore = score;
            // The builder holds the label's current text, so replacing that text leaves just the
            // prefix. Score 1200 with multiplier 3 yields "SCORE - 1200\nX3".
            scoreSB.Replace(this.score.mUILabel.text, scorePrefix);
            scoreSB.Append(score);
            scoreSB.Append(multiSuffix);
            this.score.mUILabel.text = scoreSB.ToString();
        }

        public void UpdateMulti(int multi) {
            // A multiplier of 1 or less is shown as X0.
            if (multi > 1) {
                multiSuffix = "\nX" + multi.ToString();
            }
            else {
                multiSuffix = "\nX0";
            }

            UpdateScore(lastScore);
        }
    }
