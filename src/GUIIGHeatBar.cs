/*
 * Heat gauge that shows a fraction as a percentage label, a stretched width and a three-band
 * colour. InitializeGUIComponent must run before InitializePlayerControls, because the latter uses
 * the anchor it caches.
 */
using UnityEngine;

    public class GUIIGHeatBar : MonoBehaviour, IGUIComponent, IGUIPlayerControls {

        [SerializeField]
        private Color max;
        [SerializeField]
        private Color mid;
        [SerializeField]
        private Color min;
        private float y;
        public UISprite sprite;
        public UIStretch stretch;
        public GUILabel label;
        private UIAnchor anchor;

        public void InitializeGUIComponent() {
            anchor = GetComponent<UIAnchor>();
            stretch = InterfaceController.GetComponentOnInactiveGameObject<UIStretch>(gameObject);
            y = stretch.relativeSize.y;
            UpdateBar(0.0f);
        }

        public void InitializePlayerControls() {
            if(Singleton.GetPlayershipCS().GetComponentInChildren<Shield>() == null) {
                // When the ship has no shield, the bar's vertical offset is set to -0.04.
                anchor.relativeOffset = new Vector2(anchor.relativeOffset.x, -0.04f);
            }
        }

        /// <summary>
        /// For x = 0.42 the label reads 42, the width is 0.105 and the mid colour is used.
        /// </summary>
        public void UpdateBar(float x) {
            label.mUILabel.text = (x * 100.0f).ToString("F0");
            stretch.relativeSize = new Vector2(x * 0.25f, y);
            
            if(x < 0.33f) {
                sprite.color = min;
            }
            else if (x < 0.66f) {
                sprite.color = mid;
            }
            else {
                sprite.color = max;
            }
        }
    }
