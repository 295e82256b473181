using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>The menu scene (build index 11): the hangar with the player fighter and the menu's screens.</summary>
public static partial class Scenes
{
	/// <summary>The menu's states, each with a camera anchor in the hangar.</summary>
	public static readonly GUICS.GUIState[] MenuStates =
	{
		GUICS.GUIState.MENU, GUICS.GUIState.MISSIONS1, GUICS.GUIState.MISSIONS2, GUICS.GUIState.BAY1, GUICS.GUIState.BAY2,
		GUICS.GUIState.ACHIEVEMENTS1, GUICS.GUIState.ACHIEVEMENTS2, GUICS.GUIState.OPTIONS, GUICS.GUIState.SOCIAL,
		GUICS.GUIState.CREDITS, GUICS.GUIState.IMPRESSUM, GUICS.GUIState.EXIT, GUICS.GUIState.RESET,
	};

	static void Menu()
	{
		Controllers();
		Build.Obj("KongregateConnection").AddComponent<KongregateConnection>();

		GameObject cameraObject = Build.At(Build.Obj("Main Camera"), 0, 4, -16);
		cameraObject.tag = "MainCamera";
		cameraObject.AddComponent<Camera>();
		GameObject background = Build.Obj("BackgroundCamera");
		background.AddComponent<Camera>();

		GameObject hangar = Build.Obj("Hangar");
		GUIIMCamera hangarCamera = hangar.AddComponent<GUIIMCamera>();
		hangarCamera.CameraToMove = cameraObject.transform;
		hangarCamera.BackgroundCamera = background.transform;
		hangarCamera.Origin = Build.At(Build.Obj("Origin", hangar), 0, 4, -16).transform;
		hangarCamera.lights = new[] { Build.Add<Light>(hangar, "BayLight1"), Build.Add<Light>(hangar, "BayLight2") };
		for (int i = 0; i < MenuStates.Length; i++)
		{
			GameObject anchor = Build.At(Build.Obj("CameraPosition_" + MenuStates[i], hangar), 3 * i, 4, -16 + i);
			anchor.transform.LookAt(Vector3.zero);
			Build.Set(anchor.AddComponent<GUIIMCameraPosition>(), "mPosition", MenuStates[i]);
		}

		Build.Obj("PlayerfighterControl").AddComponent<GUIIMPlayerfighterControl>();

		GameObject gui = Gui();
		GameObject menu = Screen<GUIIMMenu>(gui, GUICS.GUIState.MENU).gameObject;
		Text(menu, "Menu_Title", "MAIN MENU");
	}
}
