/// <summary>
/// Sets the label to the description text of the mission in the incoming GUIIMMissionArgs, looked
/// up through the mission info registry.
/// </summary>
public class GUIIMMissionDescription : GUILabel
{
    public void UpdateMissionData(GUIEventArgs e)
    {
        GUIIMMissionArgs args = (GUIIMMissionArgs)e;
        mUILabel.text = Singleton.GetGUIIMMissionInfoCS().GetMissionInfo(args.Mission).MissionInfo;
    }
}
