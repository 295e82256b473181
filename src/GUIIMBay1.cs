/*
 * Screen for placing modules into slots by drag and drop. It subscribes to every child list and
 * slot so that, as each one creates its modules, scaleable components and colliders are collected
 * again. While the bay1Help flag in the save game is unset, showing the screen disables every
 * collider not tagged Help, and ActivateCollider turns them back on once the help is dismissed.
 * After scaling up, it refreshes the player's weapon.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class GUIIMBay1 : GUIScreen
{
    List<Collider> cols;

    public override void InitializeGUIComponent()
    {
        GetComponentsInChildren<DragNDropModuleList>().ToList().ForEach(dl =>
        {
            // Lists and slots create children after this screen starts, so scalables and colliders
            // are collected again each time one of them finishes.
            dl.onInitialized += (object sender, System.EventArgs e) =>
            {
                ReInitializeScalables(sender, e);
            };
        });
        GetComponentsInChildren<DragNDropSlot>().ToList().ForEach(dm => {
            dm.onInitialized += (object sender, System.EventArgs e) =>
            {
                ReInitializeScalables(sender, e);
            };
        });
        // Inactive children are included, so colliders hidden now are toggled too;
        // ReInitializeScalables replaces this list as children appear.
        cols = new List<Collider>(
            GetComponentsInChildren<Collider>(true));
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
        // Colliders stay off until the help button sets bay1Help and calls ActivateCollider.
        if (!Singleton.GetXMLAS().SaveGame.Help.bay1Help)
        {
            DeactivateCollider();
        }
        yield return StartCoroutine(ScaleUp());
        Singleton.GetGUICS().playerControl.SetWeapon();
    }
    public override IEnumerator SetInactive()
    {
        yield return StartCoroutine(ScaleDown());
        gameObject.SetActive(false);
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
