/*
 * Editor-mode level validator: CheckLevel walks this object's active children to normalize and
 * report the level's event setup. It moves EventTriggers onto the z axis, then sorts
 * EventTriggerContainers by z and renames each container and its events after their types. Along
 * the way it repairs non-positive spawn intervals and missing freighter types. It then rebuilds
 * fighter tallies from FormationEvent counts, turns off shadows, animated physics and gravity,
 * logs off-scale transforms and counts bonus targets. Results land in totalShips, fighterCount and
 * bonusTargets.
 */
using UnityEngine;
using UnityEditor;
using System.Collections.Generic;
using System.Linq;
using System;

[ExecuteInEditMode]
public class CheckLevelStructure : MonoBehaviour
{
    /// <summary>
    /// Each counting step resets its own totals first, so repeated calls recompute the figures
    /// rather than add to them.
    /// </summary>
    public void CheckLevel()
    {
        RearrangeTrigger();
        CheckEventTriggerContainer();
        CountShips();
        CheckScene();
        CountBonusTargets();
    }

    /// <summary>
    /// GetComponentsInChildren skips inactive objects by default, so disabled children keep their
    /// shadow, physics and gravity settings.
    /// </summary>
    private void CheckScene()
    {
        gameObject.GetComponentsInChildren<Renderer>().ToList().ForEach(r =>
        {
            r.castShadows = false;
            r.receiveShadows = false;
        });

        gameObject.GetComponentsInChildren<Animation>().ToList().ForEach(a =>
        {
            a.animatePhysics = false;
        });

        gameObject.GetComponentsInChildren<Rigidbody>().ToList().ForEach(rb =>
        {
            rb.useGravity = false;
        });

        // scale -> always 1 :)
        gameObject.GetComponentsInChildren<Transform>().ToList().ForEach(t =>
        {
            // Each axis is checked alone, so one transform can log up to three lines; a scale of
            // 0.95 passes, while 1.05 or 0.85 is logged.
            if (t.localScale.x > 1.01f || t.localScale.x < 0.9f)
            {
                Debug.Log(t.name + " " + t.localScale.x);
            }
            if (t.localScale.y > 1.01f || t.localScale.y < 0.9f)
            {
                Debug.Log(t.name + " " + t.localScale.y);
            }
            if (t.localScale.z > 1.01f || t.localScale.z < 0.9f)
            {
                Debug.Log(t.name + " " + t.localScale.z);
            }
        });
    }

    /// <summary>
    /// Filled by CountShips: the fighter total across all FormationEvents, and the same total split
    /// by fighter type.
    /// </summary>
    public int totalShips;
    public Dictionary<ObjectPoolCS.FighterType, int> fighterCount;
    void CountShips()
    {
        totalShips = 0;
        // Every enum value is seeded with 0 so the += in GatherShips never meets a missing key.
        fighterCount = new Dictionary<ObjectPoolCS.FighterType, int>();

        foreach (ObjectPoolCS.FighterType type in Enum.GetValues(typeof(ObjectPoolCS.FighterType)))
        {
            fighterCount.Add(type, 0);
        }

        GatherShips();
    }

    // number of bonustargets
    public int bonusTargets;
    void CountBonusTargets()
    {
        bonusTargets = 0;
        gameObject.GetComponentsInChildren<StatisticSender>().ToList().ForEach(s =>
        {
            if (s.bonusTarget)
                bonusTargets++;
        });
    }

    void GatherShips()
    {
        FormationEvent[] formationEvents = GetComponentsInChildren<FormationEvent>();

        foreach (FormationEvent f in formationEvents)
        {
            // Two formations of 5 and 3 ships of one type give totalShips 8 and an entry of 8 for
            // that type.
            totalShips += f.NumberOfObjects;
            fighterCount[f.fighterType] += f.NumberOfObjects;
        }
    }
    #region Level Structure
    void RearrangeTrigger()
    {
        List<EventTrigger> triggerList = new List<EventTrigger>(GetComponentsInChildren<EventTrigger>());
        triggerList.ForEach(t => { 
            // Only z is kept, so every trigger ends up at x = 0, y = 0.
            t.transform.position = new Vector3(0, 0, t.transform.position.z);
        });
    }

    void CheckEventTriggerContainer()
    {
        List<EventTriggerContainer> triggerContainerList = new List<EventTriggerContainer>(GetComponentsInChildren<EventTriggerContainer>());
        // Captured by the lambda and increased after each container, so it is the container's rank
        // in z order, starting at 0.
        int i = 0;

        triggerContainerList.Sort(SortByZ);

        triggerContainerList.ForEach(c =>
        {
            CheckEvents(c, i);
            i++;
        });
    }

    public float BonusTarget_HP;
    /// <summary>
    /// The three checks each overwrite the container name, so a container holding several event
    /// kinds is named after the last match: freighter over formation over clip.
    /// </summary>
    void CheckEvents(EventTriggerContainer c, int i)
    {
        /* * * * * * * * *
         * Play Anim Clip
         * * * * * * * * */
        List<PlayClipEvent> b = InterfaceController.GetDerivedComponent<PlayClipEvent>(c.gameObject);
        if (b.Count > 0)
        {
            // The third container (i = 2) of type EventTriggerContainer whose first clip event is
            // a PlayClipEvent becomes EventTriggerContainer_2_PlayClipEvent.
            c.gameObject.name = SetName(c) + "_" + i + "_" + b[0].GetType().ToString();
            CheckPlayClipEvents(InterfaceController.GetDerivedComponent<PlayClipEvent>(c.gameObject));
        }

        /* * * * * * * *
		 * Formations
		 * * * * * * * */
        List<FormationEvent> a = InterfaceController.GetDerivedComponent<FormationEvent>(c.gameObject);
        if (a.Count > 0)
        {
            c.gameObject.name = SetName(c) + "_" + i + "_" + a[0].GetType().ToString();
            CheckFormationEvents(a);
        }

        /* * * * * * * *
		 * Freighters
		 * * * * * * * */
        List<FreighterEvent> freighter = InterfaceController.GetDerivedComponent<FreighterEvent>(c.gameObject);
        if (freighter.Count > 0)
        {
            c.gameObject.name = SetName(c) + "_" + i + "_" + freighter[0].GetType().ToString();
            CheckFreighterEvents(freighter);
        }
    }

    #region Events
    /// <summary>
    /// Sorts by z, then renames each event's object to its type name.
    /// </summary>
    void CheckPlayClipEvents(List<PlayClipEvent> events)
    {
        events.Sort(SortByZ);
        events.ForEach(e =>
        {
            SetName(e);
        });
    }

    void CheckFormationEvents(List<FormationEvent> events)
    {
        events.Sort(SortByZ);
        events.ForEach(e =>
        {
            // A NONE type only warns and keeps the current name; the clip and interval checks
            // still run.
            if (e.fighterType == ObjectPoolCS.FighterType.NONE)
            {
                Debug.LogWarning(e + " Fightertype is NONE!");
            }
            else
            {
                // A FormationEvent with clip Loop and type T becomes FormationEvent_Loop_T;
                // without a clip the middle part is empty.
                e.gameObject.name = SetName(e) + "_" + (e.mClip != null ? e.mClip.name : string.Empty) + "_" + e.fighterType;
            }

            if (e.mClip == null)
            {
                Debug.LogWarning(e.GetType().ToString() + " in " + e.transform.parent.gameObject.name + " has no AnimationClip!");
            }

            // Non-positive spawn intervals become 1.5 with a warning; positive values are kept.
            if (e.TimeBetweenObjects <= 0)
            {
                e.TimeBetweenObjects = 1.5f;
                Debug.LogWarning("Changed TimeBetweenObjects of " + e.gameObject.name + " from '0' to '1.5'!");
            }
        });
    }

    void CheckZeppelinEvents(List<ZeppelinEvent> events)
    {
        events.Sort(SortByZ);
        events.ForEach(e =>
        {
            e.gameObject.name = SetName(e) + "_" + e.mClip + "_" + e.zeppelinType;
        });
    }

    void CheckFreighterEvents(List<FreighterEvent> events)
    {
        List<ObjectPoolCS.FreighterType> freighter = new List<ObjectPoolCS.FreighterType>();
        freighter.Add(ObjectPoolCS.FreighterType.SPACETRUCK);
        freighter.Add(ObjectPoolCS.FreighterType.FRACHTER);

        events.Sort(SortByZ);
        events.ForEach(e =>
        {
            SetName(e);
            if (e.freigtherType == ObjectPoolCS.FreighterType.NONE)
            {
                // Random.Range with int bounds excludes the upper one, so index 0 or 1 picks one
                // of the two freighter types above.
                e.freigtherType = freighter[UnityEngine.Random.Range(0, freighter.Count)];
            }
            if (e.TimeBetweenObjects <= 0)
            {
                e.TimeBetweenObjects = 1.5f;
                Debug.LogWarning("Changed TimeBetweenObjects of " + e.gameObject.name + " from '0' to '1.5'!");
            }
        });
    }
    #endregion
    #endregion
    #region Boss
    void BossSetting()
    {
        EventController eventController = GetComponentInChildren<EventController>();
        MeshRenderer[] meshes = eventController.GetComponentsInChildren<MeshRenderer>();

        foreach (MeshRenderer m in meshes)
        {
            HitFlicker h = m.GetComponent<HitFlicker>();
            if (h == null)
                h = m.gameObject.AddComponent<HitFlicker>();
            m.GetComponent<HitFlicker>().defaultMat = m.sharedMaterial;
        }

        VisibilityCheck[] visibilityChecks = eventController.GetComponentsInChildren<VisibilityCheck>();

        for (int i = 0; i < visibilityChecks.Length; i++)
        {
            DestroyImmediate(visibilityChecks[i]);
        }
    }
    #endregion
    #region Helper
    /// <summary>
    /// Renames the component's GameObject to the component's runtime type name and returns that
    /// name so callers can append suffixes.
    /// </summary>
    string SetName(Component e)
    {
        string s = e.GetType().ToString();
        e.gameObject.name = s;
        return s;
    }

    /// <summary>
    /// Ascending comparison on world z for List.Sort; equal z returns 0, and List.Sort does not
    /// keep the original order of such ties.
    /// </summary>
    int SortByZ<T>(T c1, T c2)
        where T : Component
    {
        if (c1.transform.position.z > c2.transform.position.z)
        {
            return 1;
        }
        else if (c1.transform.position.z < c2.transform.position.z)
        {
            return -1;
        }
        return 0;
    }
    #endregion
}
