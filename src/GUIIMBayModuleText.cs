/// <summary>
/// Label showing the description of the module passed to UpdateModuleData.
/// </summary>
public class GUIIMBayModuleText : GUILabel {

	public void UpdateModuleData(IModuleInfoAS moduleInfo) {
		this.mUILabel.text = moduleInfo.ModuleDescription;
	}
}
