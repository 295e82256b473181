/*
 * Level progress bar. On each update it sets its value to the main camera's z divided by the z of
 * the EndPoint-tagged object, and it deactivates itself once the value reaches 1.
 */
using UnityEngine;

    public class GUIIGProgress : MonoBehaviour, IUpdate, IGUIComponent {

        private UIProgressBar bar;
        private Transform camTrans;
        private Transform endTrans;

        public void InitializeGUIComponent() {
            bar = GetComponent<UIProgressBar>();
            AddObj();
            camTrans = Camera.main.transform;
            endTrans = GameObject.FindGameObjectWithTag("EndPoint").transform;
            bar.value = 0;
        }

        public bool IsActive() {
            return gameObject.activeInHierarchy;
        }

        public void AddObj() {
            UpdateController.AddToUpdate(this);
        }

        public void UpdateObj() {
            if (bar.value < 1.0f) {
                // For example, a camera at z 250 with the end at 1000 gives 0.25; the value nears
                // 1 only as the camera's z approaches the end's z.
                bar.value = camTrans.position.z / endTrans.position.z;
            }
            else {
                gameObject.SetActive(false);
            }
        }
    }
