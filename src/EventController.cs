/*
 * Runs a boss fight as numbered steps. Initialize collects every IEventComponent on this object,
 * subscribes to each one's finished event and sorts them by activation id. StartEvent begins at
 * step zero, and each step starts every component whose activation or destruction id matches the
 * step. The step waits on the subset described in StartNext; when those have all reported, the
 * next step is built. When no component remains, the boss ends with statistics, debris and the
 * victory screen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

public class EventController : MonoBehaviour, IInitialize
{
    public enum EventMode
    {
        NONE = 0,
        ARMOR = 1,
        DESTROY = 2
    }

    public List<IEventComponent> iEventComponents;
    /// <summary>
    /// The components the current step waits on. When this list empties, RemoveComponent builds the
    /// next step.
    /// </summary>
    public List<IEventComponent> currentQuery;
    /// <summary>
    /// StartNext increments this after starting a step, so while a step runs it already holds the
    /// next step's id.
    /// </summary>
    public int currentQueryID;

    #region IInitialize implementation

    public void Initialize()
    {
        iAudio = Singleton.GetAudioCS();
        iEventComponents = new List<IEventComponent>();
        currentQuery = new List<IEventComponent>();
        finishedQueue = new List<IEventComponent>();
        InterfaceController.GetInterfaces<IEventComponent>(gameObject)
                   .ForEach(
                       ie =>
                       {
                           // Each component's report reaches EventComponentFinished with the
                           // component as sender, and the cast there depends on that.
                           ie.onComponentFinished += (sender, e) => { EventComponentFinished(sender, e); };

                           iEventComponents.Add(ie);
                       });

        // Where keeps list order, so this sort sets the order in which matching components are
        // started within a step.
        iEventComponents.Sort((x, y) => x.ActivationID.CompareTo(y.ActivationID));

        foreach (StatisticSender s in GetComponentsInChildren<StatisticSender>())
        {
            s.boss = true;
            s.score = weaponScore;
        }

        foreach (VisibilityCheck v in GetComponentsInChildren<VisibilityCheck>())
        {
            v.NotToBeUsed = true;
        }

        localDestroy = GetComponent<DestroyAS>();
    }

    #endregion IInitialize implementation

    private DestroyAS localDestroy;

    public float DyingTimeMax = 3f;

    public float Boss_HP = 0f;

    private IAudioCS iAudio;

    /// <summary>
    /// Passed to the statistics when the boss is destroyed.
    /// </summary>
    public int score = 0;

    /// <summary>
    /// Copied into each child StatisticSender by Initialize.
    /// </summary>
    public int weaponScore = 0;

    #region EventController

    public void StartEvent()
    {
        currentQueryID = 0;
        StartCoroutine(StartNext());
        StartCoroutine(Finished());
    }

    public void AddEventComponent(IEventComponent ie)
    {
        iEventComponents.Add(ie);
    }

    private void EventComponentFinished(object sender, EventArgs e)
    {
        // Some components report inside their own StartEventComponent call, which happens during a
        // build. Removing them then could empty currentQuery mid-build and start another step
        // early, so those reports are parked instead.
        if (!isBuildingQuerry)
        {
            RemoveComponent((IEventComponent)sender);
        }
        else
        {
            finishedQueue.Add((IEventComponent)sender);
        }
    }

    private List<IEventComponent> finishedQueue;
    private bool isBuildingQuerry;

    /// <summary>
    /// Runs for the life of the object, checking once a second. Parked reports are applied one per
    /// update step, and only when no build is in progress.
    /// </summary>
    private IEnumerator Finished()
    {
        while (true)
        {
            if (!isBuildingQuerry)
            {
                for (int i = 0; i < finishedQueue.Count; i++)
                {
                    RemoveComponent(finishedQueue[i]);
                    yield return UpdateController.CoroutineState();
                }

                finishedQueue.Clear();
            }
            yield return new WaitForSeconds(1f);
        }
    }

    /// <summary>
    /// An empty component list ends the fight. Otherwise, an empty current step triggers the next
    /// one. This includes a report from a component that was not in currentQuery, if the step was
    /// already empty.
    /// </summary>
    private void RemoveComponent(IEventComponent iEvent)
    {
        iEventComponents.Remove(iEvent);
        currentQuery.Remove(iEvent);
        if (iEventComponents.Count == 0)
        {
            StartCoroutine(EndEvent());
        }
        else if (currentQuery.Count == 0)
        {
            StartCoroutine(StartNext());
        }
    }

    private IEnumerator StartNext()
    {
        isBuildingQuerry = true;
        yield return UpdateController.CoroutineState();
        currentQuery.Clear();
        // For example, at step 2: a component with ids 2/2 is started and waited on, and one with
        // 1/2 is started with 2 and waited on. One with 2/4 is started but not waited on, and one
        // with 3/2 is started with 2 but not waited on.
        iEventComponents.Where(ie => ie.ActivationID == currentQueryID || (ie.ActivationID != ie.DestructionID && ie.DestructionID == currentQueryID)).ToList().ForEach(ies =>
        {
            // The && binds tighter than the ||. So a component is waited on when its ids are
            // equal, or when its destruction id is this step and is not below its activation id.
            if (ies.ActivationID == ies.DestructionID || (ies.ActivationID <= ies.DestructionID) && ies.DestructionID == currentQueryID)
            {
                currentQuery.Add(ies);
            }
            ies.StartEventComponent(currentQueryID);
        });
        currentQueryID++;

        isBuildingQuerry = false;
    }

    public IEnumerator EndEvent()
    {
        // Statistics
        Singleton.GetStatistic().BossDestroyed(score);
        // EndStatistics
        List<DestroyDebris> dDebris = GetComponentsInChildren<DestroyDebris>().ToList();
        // Each debris piece uses this object's DestroyAS mode when there is one, otherwise
        // dissolves. BlastOff is invoked by name after a random 0 to 3 second delay.
        dDebris.ForEach(d =>
        {
            if (localDestroy != null)
            {
                d.destruction = localDestroy.destruction;
            }
            else
            {
                d.destruction = DestroyAS.Destruction.DISSOLVE;
            }
            d.Invoke("BlastOff", UnityEngine.Random.Range(0f, 3f));
        });
        iAudio.StopMusic();
        // The victory screen comes 2.5 seconds after the music stops, while some debris may still
        // be up to half a second from launching.
        yield return new WaitForSeconds(2.5f);
        Singleton.GetGUICS().ProcessState(new GUIStateArgs(GUICS.GUIState.VICTORY));
    }
    #endregion EventController
}
