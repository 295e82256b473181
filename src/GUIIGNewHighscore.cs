/*
 * New-highscore panel: SetLabels animates the kill count into the new score label, and
 * SetNewHighscore writes the save data.
 */
using UnityEngine;
using System.Collections;

    public class GUIIGNewHighscore : MonoBehaviour, IGUIComponent {

        public UILabel oldHighscoreName;
        public UILabel oldHighscore;
        public UILabel newHighscore;
        public UILabel inputLabel;

        private HighscoreXML currentLevelScore;

        public void InitializeGUIComponent() {
        }

        public void SetLabels() {
            StartCoroutine(KillCounter(newHighscore, Singleton.GetStatistic().GetEnemyDestroyed()));
        }
        
        /// <summary>
        /// Lerp clamps t to 1, so after the first second p equals the target. For example, at t =
        /// 0.5 with a target of 40 and p at 20, p becomes 30. The loop keeps rewriting the label
        /// until three seconds have passed.
        /// </summary>
        private IEnumerator KillCounter(UILabel label, int percent) {
            float t = 0f;
            float p = 0f;

			while(t < 3f) {
				t += Time.deltaTime;
				p = Mathf.Lerp(p, percent, t);
				label.text = p.ToString("F0");
				yield return null;
			}
        }

        public void SetNewHighscore() {
            Singleton.GetXMLAS().SaveXML();
        }
    }
