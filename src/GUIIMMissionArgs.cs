/// <summary>
/// Event args carrying the mission a click refers to. The mission is set once in the constructor
/// and is read-only afterwards.
/// </summary>
public class GUIIMMissionArgs : GUIEventArgs
{
	public GUIIMMissionArgs(Missions.Mission mission)
	{
		Mission = mission;
	}
    public Missions.Mission Mission
    {
        get;
        private set;
    }
}
