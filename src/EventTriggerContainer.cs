/*
 * Draws editor-only gizmos for a container of events. Each recognised event is linked by a colored
 * line to the first EventTrigger among the children, so the designer can see what fires it.
 */
using UnityEngine;
using System.Collections.Generic;

public class EventTriggerContainer : MonoBehaviour {

    void OnDrawGizmos()
    {
        EventTrigger et = GetComponentInChildren<EventTrigger>();
        List<PlayClipEvent> pList = new List<PlayClipEvent>(GetComponentsInChildren<PlayClipEvent>());
        ComponentContainer cont = GetComponentInChildren<ComponentContainer>();
        // Type names are compared as strings, so only a component whose exact runtime class is
        // named Turret matches; a subclass has a different name and is skipped.
        if (cont != null && cont.GetType().ToString().Equals("Turret"))
        {
            Gizmos.color = Color.red;
            if (et != null)
                Gizmos.DrawLine(cont.transform.position, et.transform.position);
        }
        // Colors follow the event kind: blue for allied formations, red for other formations and
        // zeppelins, green for freighters, yellow for background and movement events. Any other
        // PlayClipEvent draws nothing.
        foreach (PlayClipEvent d in pList)
        {
            if (d.GetType().ToString().Equals("FormationEvent"))
            {
                FormationEvent ev = (FormationEvent)d;
                // DrawIcon looks the icon up by file name in the project's Gizmos folder, so the
                // icon file must be named exactly like the fighter type.
                Gizmos.DrawIcon(ev.transform.position, ev.fighterType.ToString());
                if (ev.fighterType == ObjectPoolCS.FighterType.ALLYFIGHTER)
                    Gizmos.color = Color.blue;
                else
                    Gizmos.color = Color.red;
                if (et != null)
                    Gizmos.DrawLine(ev.transform.position, et.transform.position);
            }
            else if(d.GetType().ToString().Equals("ZeppelinEvent"))
            {
                ZeppelinEvent ev = (ZeppelinEvent)d;
                Gizmos.DrawIcon(ev.transform.position, ev.zeppelinType.ToString());
                Gizmos.color = Color.red;
                if (et != null)
                    Gizmos.DrawLine(ev.transform.position, et.transform.position);
            }
            else if (d.GetType().ToString().Equals("FreighterEvent"))
            {
                Gizmos.color = Color.green;
                if (et != null)
                    Gizmos.DrawLine(d.transform.position, et.transform.position);
            }
            else if (d.GetType().ToString().Equals("BackgroundEvent") || (d.GetType().ToString().Equals("MovementEvent")))
            {
                Gizmos.color = Color.yellow;
                if (et != null)
                    Gizmos.DrawLine(d.transform.position, et.transform.position);
            }
        }
    }
}
