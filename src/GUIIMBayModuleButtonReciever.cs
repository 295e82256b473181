using UnityEngine;
/// <summary>
/// The GUIIMBayModuleButtonReciever class handles the detection of module button clicks and calls the
/// <see cref="GUIIMBay2.RecieveModuleEvent"/> method to process the event with the given module type.</summary>
public class GUIIMBayModuleButtonReciever : GUIButtonEventReciever
{
    /// <summary>
    /// Inactive buttons are included so buttons created later are still wired.
    /// </summary>
    public override void InitializeButtonReciever()
    {
        GUIButton[] components = GetComponentsInChildren<GUIIMBayModuleButton>(true);
        AddButtons(components);
    }
    protected override void TriggerEvent(GUIEventArgs e)
    {
        // Relies on a RecieveModuleEvent receiver on this same object, for example GUIIMBay2.
        SendMessage("RecieveModuleEvent", e);
    }
}
