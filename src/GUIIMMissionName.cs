/// <summary>
/// Sets the label to "START MISSION " followed by the enum's integer value, so MISSION3 gives
/// "START MISSION 3".
/// </summary>
public class GUIIMMissionName : GUILabel
{
    public void UpdateMissionData(GUIEventArgs e)
    {
        GUIIMMissionArgs args = (GUIIMMissionArgs)e;
        mUILabel.text = "START MISSION " + (int)args.Mission;
    }
}
