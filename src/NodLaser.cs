/*
 * An enemy laser aimed at the player ship. Each shot runs through blink, Fire and StopFire, called
 * either by NodController or by this class's own Reload loop. blink plays the charge sounds,
 * starts the particle emitter and, with deactivateReciever, enables the collision receivers. Fire
 * draws the beam from the emitter to the player and fires it, and StopFire undoes all of this, so
 * the receivers are on only between blink and StopFire.
 */
using System.Collections;

using UnityEngine;

public class NodLaser : EnemyLaser
{
    public ObjectPoolCS.ParticleType particle;
    public float waitTime;
    private DefaultParticleEmitter dpe;
    private CollisionReciever[] rec;
  public AudioClip aufladSound;
    public AudioClip laserSound;
    public bool deactivateReciever;
    public Transform player;
    public override void Initialize()
    {
        base.Initialize();
        rec = (CollisionReciever[])GetComponentsInChildren<CollisionReciever>();
        var d = GetComponentInChildren<DefaultParticleEmitter>();
        // dpe is set only when the first child emitter found has the configured particle type. The
        // beam's start point is taken from that emitter.
        if (d.particleType == particle)
        {
            dpe = d;
        }
        startPoint = dpe.transform.position;
    }

    public override void ActivateObjectComponent()
    {
        base.ActivateObjectComponent();
        // The player transform is looked up on each activation, and Fire and segment painting
        // depend on it.
        player = Singleton.GetPlayershipCS().transform;
        if (deactivateReciever)
            RecieverOff();
    }

    /// <summary>
    /// Collapses every point onto this transform and then moves the last one to the player. For
    /// example, with 4 segments, points 0 to 2 sit here and point 3 sits at the player.
    /// </summary>
    public override void ResetSegments()
    {
        for (int i = 0; i < segments; i++)
        {
            lr.SetPosition(i, Trans.position);
        }
        lr.SetPosition(segments - 1, player.position);
    }

    /// <summary>
    /// distance is not used. Point 0 is the start point and every other point is on the player, so
    /// the beam is drawn as one straight line.
    /// </summary>
    public override void PaintSegments(float distance)
    {
        lr.SetPosition(0, startPoint);
        for (int i = 1; i < segments; i++)
        {
            lr.SetPosition(i, player.position);
        }
    }

    public override void DeactivateObjectComponent()
    {
        base.DeactivateObjectComponent();
        dpe.StopEmitting();
    }

    /// <summary>
    /// Repeats charge, beam and pause forever. For example, waitTime 1 and timeBetweenSalves 2 give
    /// a 3.1 second cycle including the 0.1 second gap.
    /// </summary>
    protected override IEnumerator Reload()
    {
        while (true)
        {
            blink();
            yield return new WaitForSeconds(waitTime);
            Fire();
            yield return new WaitForSeconds(timeBetweenSalves);
            StopFire();
            yield return new WaitForSeconds(0.1f);
        }
    }
    public void blink()
    {
      
            iAudio.PlayUnpitchedSound(aufladSound);
     
            if (deactivateReciever)
        {
            RecieverOn();
        }
        dpe.StartEmitting();

        iAudio.PlayUnpitchedSound(audioClip);
    }

    public void Fire()
    {
        iAudio.PlayUnpitchedSound(laserSound);
        ResetSegments();
        // The collision object is turned toward the player before firing, so it points along the
        // line drawn by ResetSegments.
        laserCollision.gameObject.transform.LookAt(player);
        LaserFire();
    }

    public void StopFire()
    {
        LaserStop();
        ResetSegments();
        if (deactivateReciever)
            RecieverOff();
        dpe.StopEmitting();
    }

    private void RecieverOn()
    {
        foreach (CollisionReciever c in rec)
        {
            c.ActivateObjectComponent();
        }
    }

    private void RecieverOff()
    {
        foreach (CollisionReciever c in rec)
        {
            c.DeactivateObjectComponent();
        }
    }
}
