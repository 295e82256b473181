/// <summary>
/// XML AS - holds all XML relevant informations. 
/// </summary>
public interface IXMLAS
{
    // Saved Game
    SaveGame SaveGame { get; set; }

    // Saving and reseting XML file
    void SaveXML();
    /// <summary>
    /// Deletes the stored save, then writes fresh defaults.
    /// </summary>
    void ResetXML();
}
