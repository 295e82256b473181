/// <summary>
/// Label showing the saved upgrade points out of a fixed 90, such as "12/90".
/// </summary>
public class GUIIMBayUpgradePointsLabel : GUILabel {
    
    public void UpdateModuleData(IModuleInfoAS moduleInfo) {
        this.mUILabel.text = Singleton.GetXMLAS().SaveGame.UpgradePoints.ToString() + "/90";
    }
}
