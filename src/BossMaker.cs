/*
 * Component that only exposes one public material field for other code to read.
 */
using UnityEngine;

public class BossMaker : MonoBehaviour
{
    public Material mat;
}
