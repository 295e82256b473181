/// <summary>
/// Base GUI screen for the mission screens. In Mission, NONE is 0 and each MISSIONn has the integer
/// value n.
/// </summary>
public class Missions : GUIScreen
{
    public enum Mission
    {
        NONE,
        MISSION1,
        MISSION2,
        MISSION3,
        MISSION4,
        MISSION5,
        MISSION6,
        MISSION7,
        MISSION8,
        MISSION9,
        MISSION10,
    }
}
