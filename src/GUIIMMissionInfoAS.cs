/*
 * Holds the name, description and texture set in the editor for one mission, and reads its
 * unlocked flag from the save data. InitializeInfo has to run before Unlocked is read, otherwise
 * Unlocked stays at its default of false.
 */
using UnityEngine;

public class GUIIMMissionInfoAS : MonoBehaviour, GUIIMIMissionInfoAS
{
    [SerializeField]
    private Missions.Mission mMission;
    [SerializeField]
    private string mMissionName;
    [SerializeField]
    private string mMissionInfo;
    [SerializeField]
    private Texture missionTexture;

    /// <summary>
    /// Warning text that the registry logs when a mission has no info entry.
    /// </summary>
    public static string sErrorString = "Info not found, returning errorinfo!\n";

    public Missions.Mission Mission
    {
        get { return mMission; }
    }

    public string MissionName
    {
        get { return mMissionName; }
    }

    public string MissionInfo
    {
        get { return mMissionInfo; }
    }

    public bool Unlocked
    {
        get;
        private set;
    }

    public void InitializeInfo()
    {
        // Every matching level is visited, so the last match decides Unlocked. With no match,
        // Unlocked keeps its earlier value.
        Singleton.GetXMLAS().SaveGame.Levels.ForEach(l => { if (l.mission == mMission) Unlocked = l.unlocked; });
    }

    public Texture GetTexture()
    {
        return missionTexture;
    }
}
