/// <summary>
/// Gathers every GUIIMMissionButton under this object, inactive ones included, and forwards their
/// events as a "RecieveMissionEvent" message to this object's components.
/// </summary>
public class GUIIMMissionButtonReciever : GUIButtonEventReciever
{
    public override void InitializeButtonReciever()
    {
        GUIButton[] buttons = GetComponentsInChildren<GUIIMMissionButton>(true);
        AddButtons(buttons);
    }

    protected override void TriggerEvent(GUIEventArgs e)
    {
        SendMessage("RecieveMissionEvent", e);
    }
}
