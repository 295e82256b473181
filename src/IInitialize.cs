/// <summary>
/// Objects that need delayed initialization must extend this interface, so their delayed initialziation can be activated though ObjectPoolCS!
/// </summary>
public interface IInitialize
{
    /// <summary>
    /// Called by ObjectPoolCS as delayed setup, not from Awake.
    /// </summary>
    void Initialize();
}
