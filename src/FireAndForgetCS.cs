/*
 * Keeps two static registries of targets, split by layer number, and answers target queries by
 * picking the nearest valid entry from one of them. Objects join and leave through the static add
 * and remove calls. GetTarget stores the shooter in a static field that the distance comparer
 * reads during the sort, so that field has to be set before sorting. Awake of any instance empties
 * both registries and the shooter.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Defines the FireAndForgetCS Class.
/// Will be used for calculating target position or target angle for tracking objects. 
/// </summary>
public class FireAndForgetCS : MonoBehaviour
{
    /// <summary>
    /// Defines all target types in the game.
    /// </summary>
    public enum TargetType
    {
        NONE,
        PLAYER,
        ENEMY
    }

    #region Variables (static)

    /// <summary>
    /// Static, so the lists outlive any single instance; Awake empties them.
    /// </summary>
    private static List<FireAndForgetTargetAS> sActiveTargets = new List<FireAndForgetTargetAS>();
    private static List<FireAndForgetTargetAS> sActiveAllies = new List<FireAndForgetTargetAS>();
    /// <summary>
    /// Read by the comparers; only meaningful during a GetTarget call, which assigns it first.
    /// </summary>
    private static Transform sShooter;

    #endregion

    private void Awake()
    {
        sActiveAllies.Clear();
        sActiveTargets.Clear();

        sShooter = null;
    }

    #region Functions (static)

    /// <summary>
    /// Adds an object to the priority list.
    /// </summary>
    public static void AddObjectToPrioList(FireAndForgetTargetAS target)
    {
        // Layers 13, 16 and 21 go to the targets list and layer 11 to the allies list. The
        // Contains check keeps a target from being listed twice. Any other layer is ignored.
        if ((target.Layer == 13 || target.Layer == 16 || target.Layer == 21) && !sActiveTargets.Contains(target))
        {
            sActiveTargets.Add(target);
        }
        else if (target.Layer == 11 && !sActiveAllies.Contains(target))
        {
            //Ally Gamelayer
            sActiveAllies.Add(target);
        }
    }

    /// <summary>
    /// Removes an object from the priority list.
    /// </summary>
    public static void RemoveObjectFromPrioList(FireAndForgetTargetAS target)
    {
        if (target.Layer == 13 || target.Layer == 16 || target.Layer == 21)
        {
            // Removing a target that is not listed leaves the list unchanged.
            sActiveTargets.Remove(target);
        }
        else if (target.Layer == 11)
        {
            sActiveAllies.Remove(target);
        }
    }

    /// <summary>
    /// Returns the target for a specific shooter with his specific target type.
    /// </summary>
    public static Transform GetTarget(Transform shooter, TargetType targetType)
    {
        sShooter = shooter;
        FireAndForgetTargetAS bestTarget = null;

        // PLAYER searches the allies list and ENEMY the targets list; NONE, or an empty list,
        // returns null.
        if (targetType == FireAndForgetCS.TargetType.PLAYER)
        {
            if (sActiveAllies.Count > 0)
            {
                // Sorts the shared list in place, nearest first, then takes the first entry whose
                // isValidTarget is true, so nearer invalid entries are skipped.
                sActiveAllies.Sort(CompareByDistance);
                bestTarget = sActiveAllies.FirstOrDefault(t => t.isValidTarget);
            }
        }
        else if (targetType == FireAndForgetCS.TargetType.ENEMY)
        {
            if (sActiveTargets.Count > 0)
            {
                sActiveTargets.Sort(CompareByDistance);
                bestTarget = sActiveTargets.FirstOrDefault(t => t.isValidTarget);
            }
        }

        if (bestTarget != null)
            return bestTarget.Trans;
        return null;
    }

    /// <summary>
    /// Null entries sort before non-null ones; otherwise order follows distance to sShooter.
    /// </summary>
    private static int CompareByDistance(FireAndForgetTargetAS a, FireAndForgetTargetAS b)
    {
        if (a == null)
        {
            return (b == null) ? 0 : -1;
        }
        if(b == null)
        {
            return 1;
        }
        return CompareTwoTargetsByDistance(a.Trans, b.Trans);
    }

    private static int CompareTwoTargetsByDistance(Transform a, Transform b)
    {
        // Squared distances keep the same order as distances without taking roots. For example,
        // with the shooter at the origin, a at (3,0,0) gives 9 and b at (0,4,0) gives 16, so the
        // second test returns -1 and a sorts first.
        if (Vector3.SqrMagnitude(a.transform.position - sShooter.transform.position) > Vector3.SqrMagnitude(b.transform.position - sShooter.transform.position))
        {
            return 1;
        }
        if (Vector3.SqrMagnitude(b.transform.position - sShooter.transform.position) > Vector3.SqrMagnitude(a.transform.position - sShooter.transform.position))
        {
            return -1;
        }
        return 0;
    }

    private static int CompareByAngle(Transform a, Transform b)
    {
        if (a == null)
        {
            return (b == null) ? 0 : -1;
        }
        if (b == null)
        {
            return 1;
        }
        return CompareTwoTargetsByAngle(a, b);
    }

    private static int CompareTwoTargetsByAngle(Transform a, Transform b)
    {
        if (Vector3.Angle(a.transform.position - sShooter.transform.position, sShooter.transform.forward) > Vector3.Angle(b.transform.position - sShooter.transform.position, sShooter.transform.forward))
        {
            return 1;
        }
        if (Vector3.Angle(b.transform.position - sShooter.transform.position, sShooter.transform.forward) > Vector3.Angle(a.transform.position - sShooter.transform.position, sShooter.transform.forward))
        {
            return -1;
        }
        return 0;
    }

    #endregion

}
