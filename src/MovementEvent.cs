/*
 * Base for events that spawn a timed series of pooled objects: StartEvent runs once, then Play
 * draws each object from the pool chosen by virtualPoolType, hands it the orderArgs that
 * subclasses build in Initialize, and parents it to the event.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public abstract class MovementEvent : PlayClipEvent {

    public virtual ObjectPoolCS.PoolType virtualPoolType { get; set; }
    public int NumberOfObjects;
    public float TimeBetweenObjects;
    public bool AnchorToCamera;

    public override void StartEvent()
    {
        if (!TriggerFlag && this.gameObject.activeInHierarchy)
        {
            TriggerFlag = true;
            StartCoroutine(Play());
        }
    }

    protected virtual IEnumerator Play()
    {
        for (int i = 0; i < NumberOfObjects; i++)
        {
            GameObject obj = ObjectPoolCS.GetObjectPool(virtualPoolType).GetObject(mCachedTransform);
            obj.GetComponentInChildren<ComponentContainer>().SetOrders(orderArgs);
            obj.transform.position = mCachedTransform.position;
            obj.transform.parent = mCachedTransform;
            Singleton.GetAudioCS().PlayPitchedSound(audioClip);
            if (AnchorToCamera)
            {
                // Anchoring reparents the event itself, so the event and every object already
                // spawned under it move with the camera.
                mCachedTransform.parent = Singleton.GetCameraController().AnchorTrans;
                obj.GetComponent<ComponentContainer>().ActivateContainer();
            }
            // With NumberOfObjects 3 and TimeBetweenObjects 0.5, objects appear at 0, 0.5 and 1.0
            // seconds, and the loop ends at 1.5 seconds.
            yield return new WaitForSeconds(TimeBetweenObjects);
        }
        yield return UpdateController.CoroutineState();
    }
}
