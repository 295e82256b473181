/*
 * HUD button for the rechargeable module in a given slot. Setup looks up the saved module for that
 * slot and hides the button if there is none. Otherwise it links itself to the matching
 * RechargableModule on the ship and shows its icon. Refill sets the background fill and announces
 * readiness when full, clicking empties the fill and triggers the module, and armor destruction
 * resets it to full.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Reflection;

    public class GUIIGRechargeableButton : MonoBehaviour, IGUIPlayerControls {

        public Module.ModuleSlot ModuleSlot;
        public RechargableModule mRechargeable;
        public UISprite mIcon;
        public UISprite mBackground;

        public void InitializePlayerControls() {
			ModuleXML mxml = Singleton.GetXMLAS().SaveGame.Modules.FirstOrDefault(m => m.ModuleSlot == ModuleSlot);
            // This handler is added even when the button ends up hidden, which is why
            // ResetRechargeable checks mRechargeable for null.
            Singleton.GetPlayershipCS().gameObject.GetComponentInChildren<Armor>().onDestroy += ((sender, e) => ResetRechargeable(sender, e));
			if(mxml == null) {
                gameObject.SetActive(false);
            }
            else {
                RechargableModule[] mr = Singleton.GetPlayershipCS().gameObject.GetComponentsInChildren<RechargableModule>(true);
                mRechargeable = mr.FirstOrDefault(rm => rm.moduleSlot == ModuleSlot) as RechargableModule;
                mRechargeable.Button = this;
                mIcon.spriteName = Singleton.GetModuleInfo().GetModuleInfo(ModuleSlot).ModuleTexture;
		    }
		}

		private void ResetRechargeable(object sender, EventArgs e) {
			if(mRechargeable != null) {
                mRechargeable.ResetModule();
                Refill(1.0f);
                mRechargeable.CanUse = true;
			}
		}

        public void Refill(float fill) {
            mBackground.fillAmount = fill;
            // At 1.0 or more, a ready popup with the module's icon and name is queued on the text
            // component.
            if (fill >= 1.0f) {
                Singleton.GetGUICS().text.Show(new GUIIGRechargePopUpArgs(mIcon.spriteName, Singleton.GetModuleInfo().GetModuleInfo(ModuleSlot).ModuleName));
            }
        }

        private void OnClick() {
            if (Singleton.GetPlayershipCS().IsAlive && mRechargeable.CanUse) {

                // The fill is emptied both before and after Clicked, so the background ends at 0
                // whatever Clicked does.
                Refill(0.0f);
                mRechargeable.Clicked();
                mBackground.fillAmount = 0f;
            }
        }
    }
