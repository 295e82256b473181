/*
 * Missile that steers toward detonationPoint and bursts into mClusterAnzahl pooled bomblets.
 * Turner is started from InitializeProjectile: it enables movement, waits 0.75 seconds before
 * unparenting, and then waits timeBeforeSeeking before seeking begins. Rotate slerps toward
 * detonationPoint at damping times delta time instead of chasing a target. Deactivation scatters
 * the bomblets before the base teardown.
 */
using UnityEngine;
using System.Collections;

public class SiloMissile : WeaponEffect {
    [SerializeField]
    protected float damping;
    [SerializeField]
    protected Vector3[] mDestinations;
    [SerializeField]
    protected ObjectPoolCS.ProjectileType projectileType;
    [SerializeField]
    protected int mClusterAnzahl;
    public Vector3 detonationPoint;
    protected GameObject ob;
    protected IPoolAS bombPool;
    protected Vector3 temp = Vector3.zero;

    public override void Initialize() {
        base.Initialize();
        bombPool = ObjectPoolCS.GetObjectPool((ObjectPoolCS.PoolType)projectileType);
        mDestinations = new Vector3[mClusterAnzahl];
    }

    public override void InitializeProjectile() {
        CanMove = false;
        StartCoroutine(Turner());
    }

    public override void UpdateObj() {
        base.UpdateObj();
        // Within 10 units of the detonation point, Destroy deactivates the container, which
        // triggers Spread.
        if (Vector3.Distance(Trans.position, detonationPoint) < 10) {
            Destroy(this, System.EventArgs.Empty);
        }
    }

    public IEnumerator Turner() {
        CanMove = true;
        yield return new WaitForSeconds(0.75f);
        Trans.parent = null;
        yield return new WaitForSeconds(timeBeforeSeeking);
        CanSeek = true;
    }

    void Spread() {
        for (int i = 0; i < mClusterAnzahl; i++) {
            ob = (GameObject)bombPool.GetObject(Trans);
            temp = Random.onUnitSphere * 360;
            // Aims each bomblet toward a random point 200 units below the blast, so bomblets head
            // downward in scattered directions.
            ob.transform.LookAt(Trans.position + new Vector3(temp.x, -200f, temp.z));
        }
    }

    protected override void Rotate() {
        Quaternion rr = Quaternion.LookRotation(detonationPoint - Trans.position);
        Trans.rotation = Quaternion.Slerp(Trans.rotation, rr, damping * Time.deltaTime);
    }

    public override void DeactivateContainer() {
        Spread();
        base.DeactivateContainer();
    }

    void OnDrawGizmos() {
        Gizmos.DrawSphere(detonationPoint, 3);
    }
}
