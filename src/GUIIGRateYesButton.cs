/*
 * Records the rate prompt as answered, opens url, then runs the base button action.
 */
using UnityEngine;

public class GUIIGRateYesButton : GUIStateButton
{
	public string url;
	
	protected override void OnClick()
	{
		Singleton.GetXMLAS().SaveGame.Help.rateUs = true;

		Application.OpenURL (url);
		base.OnClick();
	}
}
