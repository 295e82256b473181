/*
 * Contract for objects set up after the save loads; XMLAS calls InitializeInfo on each one it
 * finds.
 */
using UnityEngine;

public interface IInfo {
	void InitializeInfo ();
}
