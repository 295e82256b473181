/*
 * Records that the rate prompt was answered, then runs the base button action.
 */
using UnityEngine;

public class GUIIGRateNoButton : GUIStateButton
{
	protected override void OnClick()
	{
		Singleton.GetXMLAS().SaveGame.Help.rateUs = true;

		base.OnClick();
	}
}
