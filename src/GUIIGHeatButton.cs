/*
 * Fire toggle for the ship's weapon-slot modules, with an overheat mechanic. Each click flips the
 * pressed state. While pressed and below heat 1.0, every registered update fires all collected
 * modules; reaching 1.0 releases the trigger and plays the overheat sound. After release, a
 * blocker value must drain by UpdateController.realTime before heat cools in steps of cooling.
 * Heat changes go through SetHeat, which also drives the bar, the overheat text and the
 * achievement event, and the armor's onDestroy resets all of this state.
 */
using UnityEngine;
using System.Collections.Generic;

    public class GUIIGHeatButton : MonoBehaviour, IUpdate, IGUIPlayerControls {

        public List<PlayerModule> modules;
		public AudioClip OverHeatSound;
		private IAudioCS acs;
		public event System.EventHandler<AchievementArgs> updateAchievments;
        private bool isPressed = false;
		public float maxHeat = 1.0f;
        public GUIIGHeatBar bar;
        private float heat = 0.0f;
		public GUIButtonIcon sprite;
		private float refillBlocker;
        private float cooling = -0.003f;

		public float HeatPercent {
			get { return heat / maxHeat; }
		}

        public void InitializePlayerControls() {
            // Each collected module gets this button as its button reference.
            modules = Singleton.GetPlayershipCS().Modules.FindAll(m => m.moduleSlot == Module.ModuleSlot.WEAPONSLOT1 || m.moduleSlot == Module.ModuleSlot.WEAPONSLOT2);
            modules.ForEach(mod => mod.button = this);
			Singleton.GetPlayershipCS().gameObject.GetComponentInChildren<Armor>().onDestroy += ((sender, e) => ResetHeat(sender, e));
            updateAchievments += ((sender, args) => 
                    Singleton.GetAchievementInfo().UpdateAchievement(sender, args));
			if(modules == null) {
                gameObject.SetActive(false);
            }
			acs = Singleton.GetAudioCS();
			AddObj();
        }

		private void ResetHeat(object sender, System.EventArgs e) {
			heat = 0.0f;
			bar.UpdateBar(heat);
			isPressed = false;
			sprite.Sprite.spriteName = "FireTriggerOff";
		}

        public bool IsActive() {
            return gameObject.activeInHierarchy;
        }

        public void AddObj() {
            UpdateController.AddToUpdate(this);
        }

        public void UpdateObj() {
            if (isPressed && heat < 1.0f) {
                for (int i = 0; i < modules.Count; i++) {
                    modules[i].UseModule();
                }
                // While firing, the blocker tracks the current heat, so cooling after a normal
                // release waits in proportion to how hot the weapon got.
                refillBlocker = heat;
            }
            else if (isPressed && heat >= 1.0f) {
                acs.PlayUnpitchedSound(OverHeatSound);
                isPressed = false;
				sprite.Sprite.spriteName = "FireTriggerOff";
				// Overheating sets a longer wait: with heat at 1.0 the blocker becomes 2.5 before
				// cooling can begin.
				refillBlocker = heat * 2.5f;
            }
            else if (!isPressed && heat > 0.0f) {
				if(refillBlocker > 0.0f) {
					refillBlocker -= UpdateController.realTime;
				}else {
	                // Cooling passes a negative value, -0.003 per update, through the same
	                // clamping path as heating.
	                SetHeat(cooling);
				}
            }
        }

        /// <summary>
        /// Adds val to heat, floored at 0 and capped at maxHeat.
        /// </summary>
        public void SetHeat(float val) {
            // When the sum would drop below zero, heat is set to 0 and the bar, text and
            // achievement steps are skipped.
            if (heat + val < 0.0f) {
                heat = 0.0f;
            }
            else {
                heat += val;
				if(heat > maxHeat) {
					heat = maxHeat;
				}
				bar.UpdateBar(heat);
                // A threshold of 0.999 counts values just under 1.0 as overheated. The text is
                // shown only if not already showing, and it is hidden as soon as heat falls below
                // the threshold.
                if (heat >= 0.999f) {
                    if (!Singleton.GetGUICS().text.isShowingOverheat) {
                        Singleton.GetGUICS().text.ShowOverheatText("OVERHEATED");
                    }

                    // Every call at or above the threshold raises the achievement event again.
                    if (updateAchievments != null)
                        updateAchievments(this, new AchievementArgs(GUIAchievementInfoCS.Achievement.NOOVERHEAT, 1));
                }
                else if(Singleton.GetGUICS().text.isShowingOverheat) {
                   Singleton.GetGUICS().text.HideOverheatText();
                }
            }
        }

        /// <summary>
        /// Works as a toggle rather than a hold: each click flips isPressed and swaps the trigger
        /// sprite to match.
        /// </summary>
        private void OnClick() {
            isPressed = !isPressed;
            if (isPressed) {
                sprite.Sprite.spriteName = "FireTriggerOn";
            }
            else {
                sprite.Sprite.spriteName = "FireTriggerOff";
            }
        }

        private void OnPress(bool pressed) {
        }
    }
