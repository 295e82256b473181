/// <summary>
/// Event data naming the GUI state that a button asks to switch to.
/// </summary>
public class GUIStateArgs : GUIEventArgs
{ 
    public GUIStateArgs(GUICS.GUIState state)
    {
        State = state;
    }

    public GUICS.GUIState State
    {
        get; 
        private set;
    }
}
