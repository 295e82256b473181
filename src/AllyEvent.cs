/*
 * Starts each child PlayClipEvent in turn once StartEventComponent is called, with a random pause
 * before each one. Initialize must run first, because it fills the list of children.
 */
using System.Collections;
using UnityEngine;

public class AllyEvent : MonoBehaviour, IInitialize
{
    private PlayClipEvent[] pce;
    public float waittime;

    #region IInitialize implementation

    public void Initialize()
    {
        pce = GetComponentsInChildren<PlayClipEvent>();
    }

    #endregion IInitialize implementation

    private IEnumerator FlyMyAllies()
    {
        foreach (PlayClipEvent p in pce)
        {
            // With float bounds Random.Range can return either end, so each pause is 0 to waittime
            // seconds. The pauses add up, so the last child starts after the sum of all of them.
            yield return new WaitForSeconds(UnityEngine.Random.Range(0, waittime));
            p.StartEvent();
        }
    }

    public void StartEventComponent()
    {
        StartCoroutine(FlyMyAllies());
    }
}
