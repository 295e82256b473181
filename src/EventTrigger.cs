/*
 * Waits, through the update loop, for its own transform to come into camera view. It then starts
 * every IEvent found on its parent GameObject that has not yet set TriggerFlag, and reports itself
 * inactive from then on.
 */
using UnityEngine;
using System.Collections.Generic;

public class EventTrigger : MonoBehaviour, IInitialize, IUpdate {

    protected Transform mCachedTransform;
    protected List<IEvent> eventList;
    protected bool unTriggered;

    public virtual void Initialize()
    {
        unTriggered = true;
        mCachedTransform = transform;
        // Needs a parent: the trigger must sit under the object whose events it fires.
        eventList = new List<IEvent>(InterfaceController.GetInterfaces<IEvent>(gameObject.transform.parent.gameObject));
        AddObj();
    }

    public bool IsActive()
    {
        return unTriggered;
    }

    public void AddObj()
    {
        UpdateController.AddToUpdate(this);
    }

    public virtual void UpdateObj()
    {
        if(Singleton.GetCameraController().ObjectOnCamera(mCachedTransform)) {
            for (int i = 0; i < eventList.Count; i++)
            {
                if (!eventList[i].TriggerFlag)
                    eventList[i].StartEvent();
            }
            unTriggered = false;
        }
    }

    protected void RemoveObj()
    {
        UpdateController.RemoveFromUpdate(this);
    }
}
