/*
 * Drives the main menu by commands and checks the screen state, each screen's camera position,
 * refused clicks, persisted sound settings and the reset. The mute test runs the menu twice and
 * the reset reloads it, so what they check must come from the save.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void ButtonsAndTheBackKeyMoveBetweenScreensAndTheCameraFollows()
	{
		string output = Run("Menu", "wait 2", "click Menu_Options", "wait 2", "show");
		Assert.Contains("state OPTIONS", output);
		// Each screen has a camera position object, and after the two-second move the camera sits
		// exactly on it.
		Assert.Equal(GameObject.Find("CameraPosition_OPTIONS").transform.position, GameObject.Find("Main Camera").transform.position);

		var commands = new Commands();
		commands.Execute("key Escape");
		commands.Execute("wait 2");
		Assert.Equal(GUICS.GUIState.MENU, Object.FindObjectOfType<GUICS>().mCurrentActiveScreen.GUIState);
		// Back from MENU leads to the EXIT screen rather than leaving.
		commands.Execute("key Escape");
		commands.Execute("wait 2");
		Assert.Equal(GUICS.GUIState.EXIT, Object.FindObjectOfType<GUICS>().mCurrentActiveScreen.GUIState);
		Assert.Equal(GameObject.Find("CameraPosition_EXIT").transform.position, GameObject.Find("Main Camera").transform.position);
	}

	[Fact]
	public void AClickOnAnInactiveButtonOrThroughTheFadeIsRefused()
	{
		// At half a second the fade still covers the buttons; at two seconds Options_Sound is
		// refused because the options screen was never opened.
		string output = Run("Menu", "wait 0.5", "click Menu_Options", "wait 1.5", "click Options_Sound", "show");
		Assert.Contains("refused Menu_Options: blocked by the fade", output);
		Assert.Contains("refused Options_Sound: inactive", output);
		Assert.Contains("state MENU", output);
	}

	[Fact]
	public void MutedSoundAndMusicStayMutedAfterARestart()
	{
		Run("Menu", "wait 2", "click Menu_Options", "wait 2", "click Options_Sound", "click Options_Music");
		// The second menu run starts from the saved settings, so no music line may appear.
		string output = Run("Menu", "wait 3", "click Menu_Options", "wait 2", "show");
		Assert.DoesNotContain("music ", output);
		Assert.Contains("sprite Options_Sound_Icon SoundOff", output);
		Assert.Contains("sprite Options_Music_Icon MusicOff", output);
	}

	[Fact]
	public void ResetPutsTheSaveBackToItsDefaultsAndReloadsTheMenu()
	{
		string output = Run("Menu", "wait 2", "click Menu_Options", "wait 2", "click Options_Vibration", "click Options_Back", "wait 2",
			"click Menu_Missions", "wait 2", "click Missions1_Reset", "wait 2", "click Reset_Yes", "wait 3");
		// One scene line is the first load, the other the reload after the reset.
		Assert.Equal(2, Regex.Matches(output, "scene Menu 11").Count);
		SaveGame save = Object.FindObjectOfType<XMLAS>().SaveGame;
		// Vibration was toggled before the reset, and the reset must bring it back to false both
		// in memory and in the saved XML.
		Assert.False(save.Vibration);
		Assert.Contains("<Vibration>false</Vibration>", PlayerPrefs.GetString("xml"));
	}
}
