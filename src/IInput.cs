/// <summary>
/// Input contract: a controls-clear flag and a switch to a given control scheme.
/// </summary>
public interface IInput {
	bool ControlsClear{ get; set;}
	void ChangeControls(ControlSettingsButton.Control control);
}
