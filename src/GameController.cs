/*
 * Runs the player intro, respawns and end-of-level fireworks as coroutines. Intro fetches the
 * PLAYER object pool, then either places a pooled ship at this transform or goes through the
 * respawn path, and restores controls and weapons after three seconds. A respawn takes an object
 * from that pool, parents it to the camera anchor and makes it blink while invulnerable.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameController : MonoBehaviour
{

    #region Variables (public)

    public bool spawnFighter;
    /// <summary>
    /// SpawnPlayer lowers this on each respawn but never below 1.
    /// </summary>
    public int lifeMultiplikator = 3;
    public ParticleSystem fireworksPrefab;
    private ParticleSystem fireworks;
	#endregion

	#region Variables (private)
	
    /// <summary>
    /// Assigned only in Intro; SpawnRoutine reads it, so Intro has to run before any respawn.
    /// </summary>
    private IPoolAS objectPool;
    #endregion

    #region Functions (private)

    /// <summary>
    /// Awake gets called when the script instance is being loaded.
    /// </summary>
    private void Awake()
    {
        // One instance, moved and replayed by WorkFire.
        fireworks = Instantiate(fireworksPrefab) as ParticleSystem;
    }

    /// <summary>
    /// Plays the player intro.
    /// </summary>
    public void PlayIntro()
    {
        StartCoroutine(Intro());
    }

    /// <summary>
    /// An IEnumerator function to handle the player intro.
    /// </summary>
    /// <returns></returns>
    public IEnumerator Intro()
    {
        objectPool = ObjectPoolCS.GetObjectPool(ObjectPoolCS.PoolType.PLAYER);

        if (spawnFighter == false)
        {
            // Places the pooled ship at this transform, then plays the intro sequence followed by
            // the idle sequence with weapons off.
            objectPool.GetObject(transform);
            Singleton.GetPlayershipCS().ActivateContainer();
            Singleton.GetPlayershipCS().WeaponsClear(false);
            Singleton.GetPlayershipCS().PlaySequence(PlayershipCS.PlayerSequence.PLAYERFIGHTERINTRO);
            Singleton.GetPlayershipCS().PlaySequence(PlayershipCS.PlayerSequence.PLAYERFIGHTERIDLE);
        }
        else
        {
            SpawnPlayer(Singleton.GetCameraController().transform);
        }

        Singleton.GetGUICS().InitializeControls();

        // Controls and weapons stay off for these three seconds.
        yield return new WaitForSeconds(3);

        //Hide moveIndicator after intro sequence
        Singleton.GetGUICS().ProcessState(new GUIStateArgs(GUICS.GUIState.ACTION));

        Singleton.GetInput().ControlsClear = true;
        Singleton.GetPlayershipCS().WeaponsClear(true);
    }

    /// <summary>
    /// Spawns the player.
    /// </summary>
    /// <param name="trans">Spawn trans</param>
    public void SpawnPlayer(Transform trans)
    {
        // Example: 3 becomes 2, then 1, and stays 1 on later calls.
        if (lifeMultiplikator > 1)
            lifeMultiplikator--;

        StartCoroutine(SpawnRoutine(trans));
    }

    /// <summary>
    /// An IEnumerator method to handle the player spawn.
    /// </summary>
    /// <param name="trans">Spawn trans</param>
    /// <returns></returns>
    private IEnumerator SpawnRoutine(Transform trans)
    {
        yield return new WaitForSeconds(0.5f);

        var player = objectPool.GetObject(trans);
        Singleton.GetPlayershipCS().ActivateContainer();
        Singleton.GetPlayershipCS().armor.isInvulnerable = true;

        // Parenting makes the ship follow the camera container's movement.
        player.transform.parent = Singleton.GetCameraController().AnchorTrans; //replace player on ObjectAnchor

        StartCoroutine(PlayerBlink());
    }

    /// <summary>
    /// Makes the player model blink.
    /// </summary>
    private IEnumerator PlayerBlink()
    {
        var rend = Singleton.GetPlayershipCS().rends;
        var t = 0f;

        // Four cycles of 0.25 s hidden and 0.25 s shown, so invulnerability lasts about 2 seconds.
        while (t < 4)
        {
            t++;

            rend.ForEach(r => r.enabled = false);
            Singleton.GetPlayershipCS().drive.StopEmitting();
            yield return new WaitForSeconds(.25f);
            rend.ForEach(r => r.enabled = true);
            yield return new WaitForSeconds(.25f);
            Singleton.GetPlayershipCS().drive.StartEmitting();
        }
        Singleton.GetPlayershipCS().armor.isInvulnerable = false;
    }

    public void StartFireWorks()
    {
        StartCoroutine(WorkFire()); 
    }

    private IEnumerator WorkFire()
    {
        // Captured once, so later camera movement does not shift the fireworks area.
        var pos = Singleton.GetCameraController().AnchorTrans.position;

        //loop
        while (true)
        {
            yield return new WaitForSeconds(3);

            // Integer Random.Range excludes its maximum, so the x offset runs from -40 to 39 and
            // the z offset from -25 to 24.
            fireworks.transform.position =
                new Vector3(pos.x + Random.Range(-40, 40), 0, pos.z + Random.Range(-25, 25));
            fireworks.Play();
        }
    }
    #endregion
}
