/// <summary>
/// Name and sprite name for one achievement popup; the icon displays Step as its sprite.
/// </summary>
public struct GUIAchievementPopUpArgs
{ 
    public GUIAchievementPopUpArgs(string name, string step) : this()
    {
        Name = name;
        Step = step;
    }

    public string Name
    {
        get; 
        private set;
    }

    public string Step
    {
        get;
        private set;
    }

}
