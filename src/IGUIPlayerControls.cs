/// <summary>
/// Contract for objects that set up player controls when called.
/// </summary>
public interface IGUIPlayerControls {
	void InitializePlayerControls ();
}
