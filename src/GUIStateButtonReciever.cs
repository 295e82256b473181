/*
 * Registers every GUIStateButton below it, inactive ones included. It forwards each button event
 * to this object's RecieveStateEvent handler by SendMessage.
 */
using UnityEngine;

public class GUIStateButtonReciever : GUIButtonEventReciever
{
    public override void InitializeButtonReciever()
    {
		GUIButton[] bs = GetComponentsInChildren<GUIStateButton>(true);
        AddButtons(bs);
    }

    protected override void TriggerEvent(GUIEventArgs e)
    {
		SendMessage("RecieveStateEvent", e);
    }
}
