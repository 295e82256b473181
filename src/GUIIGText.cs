/*
 * Shows the overheat message on demand and plays queued recharge popups one at a time. Show
 * enqueues a popup and starts the ShowPopUp coroutine only when none is running, which isPopping
 * tracks. The coroutine drains the queue, so popups added while it runs are played by the same
 * loop.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GUIIGText : MonoBehaviour, IGUIComponent {

    public GUILabel overheatText;
    public GUILabel rechargeText;
    public bool isShowingOverheat = false;
    public bool isPopping = false;
    public UISprite icon;
    public AudioClip readySound;
    private Queue<GUIIGRechargePopUpArgs> popUpQueue;

    public void InitializeGUIComponent() {
        popUpQueue = new Queue<GUIIGRechargePopUpArgs>();
        overheatText.mUILabel.enabled = false;
        rechargeText.mUILabel.enabled = false;
        icon.enabled = false;
    }

    public void ShowOverheatText(string text) {
        isShowingOverheat = true;
        overheatText.mUILabel.text = text;
        overheatText.mUILabel.enabled = true;
    }
	
	public void HideOverheatText() {
        overheatText.mUILabel.enabled = false;
        isShowingOverheat = false;
	}

    public void Show(GUIIGRechargePopUpArgs info) {
        // Popups are dropped while the victory screen is active.
        if (Singleton.GetGUICS().mCurrentActiveScreen.GUIState == GUICS.GUIState.VICTORY) {
            return;
        }

        popUpQueue.Enqueue(info);

        if (!isPopping) {
            StartCoroutine(ShowPopUp());
        }
    }

    private IEnumerator ShowPopUp() {
       
        isPopping = true;

        // Each popup plays the ready sound and shows READY and the icon for 1.5 seconds, then
        // hides both for 0.25 seconds, so three queued popups take about 5.25 seconds.
        while (popUpQueue.Count > 0) {
            var info = popUpQueue.Dequeue();
            Singleton.GetAudioCS().PlayUnpitchedSound(readySound);
            rechargeText.mUILabel.text = "READY";
            rechargeText.mUILabel.enabled = true;
            icon.spriteName = info.Icon;
            icon.enabled = true;
            yield return new WaitForSeconds(1.5f);
            rechargeText.mUILabel.enabled = false;
            icon.enabled = false;
            yield return new WaitForSeconds(0.25f);
        }

        isPopping = false;
    }
}
