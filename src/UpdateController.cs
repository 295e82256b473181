using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Defines an update controller class.
/// </summary>
public class UpdateController : MonoBehaviour
{
    #region Variables (static)

    private static float t;
    private static float delta;
    /// <summary>
    /// Set in Awake; the static methods fail if called before that Awake has run.
    /// </summary>
    private static UpdateController sUpdateController; //static reference
    public static float realTime;
    public static float unpausedRealtime;

    #endregion

    #region Variables (private)

    private List<IUpdate> mIUpdate; //all objects which implements IUpdate

    private float updateCounter; //all objects list updateCounter

    #endregion

    /// <summary>
    /// Awake is called when the script instance is being loaded.
    /// </summary>
    private void Awake()
    {
        mIUpdate = new List<IUpdate>();
        sUpdateController = this;
    }

    /// <summary>
    /// Adds an object to the update phase.
    /// </summary>
    public static void AddToUpdate(IUpdate iUpdate)
    {
        // Contains keeps an object from being updated twice in the same frame.
        if (!sUpdateController.mIUpdate.Contains(iUpdate))
        {
            sUpdateController.mIUpdate.Add(iUpdate);
        }
    }

    /// <summary>
    /// Removes an object from the update phase.
    /// </summary>
    public static void RemoveFromUpdate(IUpdate iUpdate)
    {
        sUpdateController.mIUpdate.Remove(iUpdate);
    }

    /// <summary>
    /// Update is called every frame.
    /// </summary>
    private void Update()
    {
        RealtimeUpdate();
        // The count is taken once, so objects added during this loop wait until the next frame.
        updateCounter = mIUpdate.Count;

        for (int i = 0; i < updateCounter; i++) //iterate the mIUpdate list
        {
            // While paused no registered object is updated, only the realtime values change.
            if (GUIIGPause.Pause == false && mIUpdate[i].IsActive())
            {
                mIUpdate[i].UpdateObj();
            }
        }
    }

    /// <summary>
    /// Updates realtime.
    /// </summary>
    private static void RealtimeUpdate()
    {
        // Uses realtimeSinceStartup so delta keeps flowing when timeScale is 0.
        delta = Time.realtimeSinceStartup - t;
        t = Time.realtimeSinceStartup;
        unpausedRealtime = delta;

        if (GUIIGPause.Pause == false)
        {
            realTime = delta;
        }
        else
        {
            // Paused frames report zero time for code that reads realTime.
            realTime = 0;
        }
    }

    #region Functions (static)
    /// <summary>
    /// Calls the sync method for pausing purpose.
    /// </summary>
    public static Coroutine CoroutineState()
    {
        return sUpdateController.StartCoroutine(sUpdateController.Sync());
    }

    /// <summary>
    /// Synchronizing the timescale.
    /// </summary>
    private IEnumerator Sync()
    {
        while (GUIIGPause.Pause)
        {
            // Waits in fixed-update steps while the pause flag is on, then finishes at the end of
            // the frame.
            yield return new WaitForFixedUpdate();
        }
        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Slows down the time scale synchronizing with the updatecontroller.
    /// </summary>
    public static void SlowDown(float time)
    {
        sUpdateController.StartCoroutine(sUpdateController.SlowDownRoutine(time));
    }

    /// <summary>
    /// An IEnumerator method for handling the slow down scene.
    /// </summary>
    /// <param name="time">Time in seconds</param>
    /// <returns></returns>
    private IEnumerator<Coroutine> SlowDownRoutine(float time)
    {
        // Rate 1/time; e.g. time 2 lowers timeScale by 0.5 per second.
        float r = 1f / time;

        // Unscaled frame time, so the ramp reaches zero; the last step is floored at zero, since
        // Unity rejects negative values.
        while (Time.timeScale > 0f)
        {
            Time.timeScale = Mathf.Max(0f, Time.timeScale - realTime * r);
            yield return CoroutineState();
        }
    }

    #endregion
}
