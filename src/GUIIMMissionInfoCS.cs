/*
 * A registry of the mission info components found among this object's children, filled by
 * InitializeInfo and queried by mission. GetMissionInfo returns the single entry for a mission.
 * When there is none, it logs a warning and returns the entry for Missions.Mission.NONE instead.
 */
using System.Collections.Generic;
using System.Linq;

public class GUIIMMissionInfoCS : UnityEngine.MonoBehaviour, IInfo
{
    public List<GUIIMMissionInfoAS> missionInfo;
    
    public void InitializeInfo()
    {
        // GetComponentsInChildren without the includeInactive argument skips inactive children, so
        // their info is not registered.
        missionInfo = new List<GUIIMMissionInfoAS>(GetComponentsInChildren<GUIIMMissionInfoAS>());
        missionInfo.ForEach(mi => { mi.InitializeInfo(); });
    }

    public GUIIMIMissionInfoAS GetMissionInfo(Missions.Mission mission)
    {
        // SingleOrDefault throws InvalidOperationException if two entries share a mission.
        GUIIMMissionInfoAS myMissionInfo = missionInfo.SingleOrDefault(mi => mi.Mission == mission);
        if (myMissionInfo == null)
        {
            return GetErrorInfo();
        }
        return myMissionInfo;
    }

    private GUIIMIMissionInfoAS GetErrorInfo()
    {
        UnityEngine.Debug.LogWarning(GUIIMMissionInfoAS.sErrorString);
		return GetMissionInfo(Missions.Mission.NONE);
    }
}
