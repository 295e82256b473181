/*
 * Drives an armor or shield bar on the HUD. Setup finds the matching hitpoint component on the
 * player ship and registers itself as that component's bar. It then redraws whenever UpdateBar is
 * called with the raw hitpoints and a fill fraction.
 */
using UnityEngine;

    public class GUIIGBar : MonoBehaviour, IGUIPlayerControls {

        public ObjectPoolCS.ModuleType ModuleType;

        [SerializeField]
        private Color mMax;
        [SerializeField]
        private Color mMid;
        [SerializeField]
        private Color mMix;
        private float y;
        public UISprite uISprite;

        private UIStretch mUIStretch;
        public Hitpoint hitpoints;
        public GUILabel label;

        public void InitializePlayerControls() {
            mUIStretch = InterfaceController.GetComponentOnInactiveGameObject<UIStretch>(gameObject);
            // Keeps the original height so that UpdateBar only ever changes the width.
            y = mUIStretch.relativeSize.y;

            if (ModuleType == ObjectPoolCS.ModuleType.ARMOR) {
                hitpoints = Singleton.GetPlayershipCS().GetComponentInChildren<Armor>();
            }
            else {
                hitpoints = Singleton.GetPlayershipCS().GetComponentInChildren<Shield>();
            }

            if (hitpoints != null) {
                hitpoints.bar = this;
                hitpoints.UpdateBar();
            }
            else {
                // When the ship has no matching component, the bar is hidden.
                gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// The width is x times 0.25 of the relative size, and the colour falls into three bands.
        /// For example, x = 0.5 gives a width of 0.125 and the mid colour, while anything below
        /// 0.33 uses mMix.
        /// </summary>
        public void UpdateBar(float hp, float x) {
            label.mUILabel.text = hp.ToString("F0");
            mUIStretch.relativeSize = new Vector2(x * 0.25f, y);
            if(x < 0.33f) {
                uISprite.color = mMix;
            }
            else if (x < 0.66f) {
                uISprite.color = mMid;
            }
            else {
                uISprite.color = mMax;
            }
        }
    }
