/*
 * Contract for mission info sources: lock state, name, description text, mission value and a
 * texture.
 */
using UnityEngine;

public interface GUIIMIMissionInfoAS
{
    bool Unlocked {
        get;
    }
    string MissionName {
        get;
    }
    string MissionInfo {
        get;
    }
    Missions.Mission Mission {
        get;
    }
    Texture GetTexture ();
}
