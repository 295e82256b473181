/*
 * Screen for upgrading modules: it broadcasts UpdateModuleData with the chosen module's info to
 * all children, so labels, backgrounds, buttons and the reset button follow the selection. Module,
 * skill and reset events all lead to that broadcast, but only module events store their arguments,
 * which ActivateCollider replays. Each time the screen is shown, GATLING is selected, and while
 * bay2Help is unset every collider not tagged Help is disabled. Scaleables and colliders are
 * collected when the upgrade module lists finish creating their buttons.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class GUIIMBay2 : GUIScreen
{
    /// <summary>
    /// Assigned only by ReInitializeScalables, so both collider methods need an upgrade module list
    /// to have initialized first.
    /// </summary>
    List<Collider> cols;
    GUIEventArgs mModuleArgs;

    public override void InitializeGUIComponent()
    {
        GetComponentsInChildren<GUIIMBayUpgradeModuleList>().ToList().ForEach(d => {
            d.onInitialized += (object sender, System.EventArgs e) =>
            {
                ReInitializeScalables(sender, e);
            };
        });
        base.InitializeGUIComponent();
    }
    public virtual void ReInitializeScalables(object sender, System.EventArgs e)
    {
        scaleableComponents = InterfaceController.GetInterfaces<IGUIScaleable>(gameObject);
        cols = new List<Collider>(
            GetComponentsInChildren<Collider>(true));
    }

    public override IEnumerator SetActive(GUIEventArgs e)
    {
        GUIIMCamera.SwitchLights(GUIState);
        gameObject.SetActive(true);
        // GATLING is selected on every show, replacing the previous selection.
        RecieveModuleEvent(new GUIIMBayModuleArgs(ObjectPoolCS.ModuleType.GATLING));
        if (!Singleton.GetXMLAS().SaveGame.Help.bay2Help)
        {
            DeactivateCollider();
        }
        yield return StartCoroutine(ScaleUp());
    }
    public void RecieveModuleEvent(GUIEventArgs e)
    {
        mModuleArgs = e;
        // The cast throws InvalidCastException for arguments of another type.
        GUIIMBayModuleArgs mGUIIMBayModuleArgs = (GUIIMBayModuleArgs)e;
        BroadcastMessage("UpdateModuleData", Singleton.GetModuleInfo().GetModuleInfo(mGUIIMBayModuleArgs.ModuleType));
    }
    public void RecieveSkillEvent(GUIEventArgs e)
    {
        GUIIMBayModuleArgs mGUIIMBayModuleArgs = (GUIIMBayModuleArgs)e;
        BroadcastMessage("UpdateModuleData", Singleton.GetModuleInfo().GetModuleInfo(
            mGUIIMBayModuleArgs.ModuleType));
    }
    public void RecieveResetEvent(GUIEventArgs e)
    {
        GUIIMBayModuleArgs mGUIIMBayModuleArgs = (GUIIMBayModuleArgs)e;
        BroadcastMessage("UpdateModuleData", Singleton.GetModuleInfo().GetModuleInfo(
            mGUIIMBayModuleArgs.ModuleType));
    }
    public void ActivateCollider()
    {
        cols.ForEach(c =>
        {
            if (c.gameObject.tag != "Help")
            {
                c.enabled = true;
            }
        });
        // The skill buttons turn off again what the shown module does not allow.
        RecieveModuleEvent(mModuleArgs);
    }
    public void DeactivateCollider()
    {
        cols.ForEach(c =>
        {
            if (c.gameObject.tag != "Help")
            {
                c.enabled = false;
            }
        });
    }
}
