/// <summary>
/// Button whose click raises a GUIStateArgs carrying its inspector-set target state.
/// </summary>
public class GUIStateButton : GUIButton
{
    public GUICS.GUIState state;

    protected override void OnClick()
    {
        TriggerEvent(new GUIStateArgs(state));
    }
}
