/*
 * Intro screen that shows itself and waits for its scale-up animation.
 */
using System.Collections;

public class GUIIGIntro : GUIScreen
{
	public override IEnumerator SetActive(GUIEventArgs e)
	{
		gameObject.SetActive (true);
		yield return StartCoroutine (ScaleUp());
	}
}
