using UnityEngine;

/// <summary>
/// The GUIIMBayModuleResetButtonReciever class handles the detection of reset button clicks and calls the
/// <see cref="GUIIMBay2.RecieveResetEvent"/> method to process the event with the given module type.
/// </summary>
public class GUIIMBayModuleResetButtonReciever : GUIButtonEventReciever
{
    public override void InitializeButtonReciever()
    {
        // Only reset-all buttons are wired here, and their events go to RecieveResetEvent.
        GUIButton[] components = GetComponentsInChildren<GUIIMBay2ResetAllButton>(true);
        AddButtons(components);
    }
    protected override void TriggerEvent(GUIEventArgs e)
    {
        SendMessage("RecieveResetEvent", e);
    }
}
