/// <summary>
/// Update contract: an active check plus AddObj and UpdateObj calls.
/// </summary>
public interface IUpdate {
	bool IsActive ();
	void AddObj();
	void UpdateObj();
}
