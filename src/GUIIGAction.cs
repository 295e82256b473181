/*
 * In-game action screen that tracks the player's remaining lives as three sprites and hands defeat
 * to the GUI state machine. InitializeGUIComponent stores the instance in a static field so that
 * ProcessPlayerDeath can be called from anywhere, which means it must run before any death is
 * reported. On activation the screen first scales up. Then, on scene index 1 with the in-game help
 * not yet seen, it pauses play, disables the non-help colliders and shows the help object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

    public class GUIIGAction : GUIScreen {

        /// <summary>
        /// Set by InitializeGUIComponent and dereferenced by the static ProcessPlayerDeath.
        /// </summary>
        private static GUIIGAction sAction = null;
        public UISprite life1 = null;
        public UISprite life2 = null;
        public UISprite life3 = null;

        public GameObject help = null;

        private List<Collider> cols = null;

        public override void InitializeGUIComponent() {
            base.InitializeGUIComponent();
            sAction = this;
            // Passing true includes colliders on inactive children, so the collider toggling also
            // reaches buttons that are hidden at this moment.
            cols = new List<Collider>(GetComponentsInChildren<Collider>(true));
        }

        public override IEnumerator SetActive(GUIEventArgs e) {
            gameObject.SetActive(true);
            yield return StartCoroutine(ScaleUp());

            // Runs only after ScaleUp has finished, so the help appears on a fully shown screen.
            if(!Singleton.GetXMLAS().SaveGame.Help.ingameHelp && Application.loadedLevel == 1) {
				DeactivateCollider();
				GUIIGPause.SetPause(true);
                help.SetActive(true);
            }
        }

        public static void ProcessPlayerDeath() {
            sAction.LocalProcessPlayerDeath();
        }

        /// <summary>
        /// Lives are spent from life3 down to life1: the first sprite that is still active is
        /// hidden, and the player respawns at the current ship transform. Once all three are
        /// hidden, the next death shows the defeat screen instead.
        /// </summary>
        public void LocalProcessPlayerDeath() {
            if (life3 != null && life3.gameObject.activeSelf) {
                life3.gameObject.SetActive(false);
                Singleton.GetGameController().SpawnPlayer(Singleton.GetPlayershipCS().Trans);
            }
            else if (life2 != null && life2.gameObject.activeSelf) {
                life2.gameObject.SetActive(false);
                Singleton.GetGameController().SpawnPlayer(Singleton.GetPlayershipCS().Trans);
            }
            else if (life1 != null && life1.gameObject.activeSelf) {
                life1.gameObject.SetActive(false);
                Singleton.GetGameController().SpawnPlayer(Singleton.GetPlayershipCS().Trans);
            }
            else {
                ShowDefeatScreen();
            }
        }

        private void ShowDefeatScreen() {
            Singleton.GetGUICS().ProcessState(new GUIStateArgs(GUICS.GUIState.DEATH));
        }

        public void ActivateCollider() {
            cols.ForEach(c => {
                // Colliders on objects tagged Help are skipped, so the help panel stays clickable
                // while everything else is locked or unlocked.
                if(c.gameObject.tag != "Help") {
                    ((Collider)c).enabled = true;
                }
            });
        }

        public void DeactivateCollider() {
			cols.ForEach(c => {
				if(c.gameObject.tag != "Help") {
					((Collider)c).enabled = false;
                }
            });
        }
    }
