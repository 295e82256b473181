/*
 * Event arguments carrying an icon string and a name, both set only by the constructor.
 */
using UnityEngine;

public class GUIIGRechargePopUpArgs : GUIEventArgs
{
    public GUIIGRechargePopUpArgs(string icon, string name)
    {
        Icon = icon;
        Name = name;
    }

    public string Icon
    { get; private set; }

    public string Name
    { get; private set; }
}
