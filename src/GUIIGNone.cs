/*
 * Screen with no content of its own: shows itself and waits for its scale-up.
 */
using UnityEngine;
using System.Collections;

public class GUIIGNone : GUIScreen
{
	public override System.Collections.IEnumerator SetActive(GUIEventArgs e)
	{
		gameObject.SetActive (true);
		yield return StartCoroutine (ScaleUp());
	}
}
