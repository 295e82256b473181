using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The build settings and the scenes, built in code from the game's classes with placeholder
/// data and blank art, as the missing scene files held them: 0 "Splash", 1-10 "Mission1".."Mission10",
/// 11 "Menu", 12 "StudioSplash".
/// </summary>
public static partial class Scenes
{
	public const int MenuIndex = 11;

	public static void Register()
	{
		Engine.Reset();
		Engine.AddScene("Splash", Splash);
		for (int i = 1; i <= 10; i++) Engine.AddScene("Mission" + i, Mission);
		Engine.AddScene("Menu", Menu);
		Engine.AddScene("StudioSplash", StudioSplash);
	}

	/// <summary>Registers the build and loads the named scene, as the player does at launch.</summary>
	public static bool Start(string scene)
	{
		Register();
		int index = Engine.SceneIndex(scene);
		if (index < 0) return false;
		Engine.LoadNow(index);
		return true;
	}

	static void Splash()
	{
		Build.Obj("UpdateController").AddComponent<UpdateController>();
		// The portal calls back the object by the name its script gives; it stays across scenes.
		Build.Obj("Kongregate").AddComponent<KongregateConnection>();
		GameObject root = Build.Obj("Splash");
		AudioSource audio = root.AddComponent<AudioSource>();
		GameObject fadeObject = Build.Obj("Fade", root);
		Build.Box(fadeObject).enabled = false;
		UISprite black = Build.Sprite(fadeObject, "Fade_Sprite", "Black");
		black.alpha = 0;
		GUIFade fade = fadeObject.AddComponent<GUIFade>();
		UITexture logo = Build.Add<UITexture>(root, "Logo");
		logo.mainTexture = Build.Texture("Logo");
		logo.alpha = 0;
		UITexture loading = Build.Add<UITexture>(root, "Loading");
		loading.mainTexture = Build.Texture("Loading");
		loading.alpha = 0;
		UILabel label = Build.Label(root, "Loading_Label", "LOADING");
		label.alpha = 0;
		LogoFade logoFade = root.AddComponent<LogoFade>();
		logoFade.audi = audio;
		logoFade.splashSound = Build.Sound("SplashSound", 2f);
		logoFade.logo = logo;
		logoFade.loading = loading;
		logoFade.label = label;
		logoFade.fade = fade;
		logoFade.url = "http://localhost/";
	}

	static void StudioSplash()
	{
		GameObject root = Build.Obj("StudioSplash");
		GameObject splash = Build.Obj("Splash", root);
		UITexture frame = Build.Add<UITexture>(splash, "Frame");
		GameObject loading = Build.Obj("Loading", root);
		Build.Label(loading, "Loading_Label", "LOADING");
		loading.SetActive(false);
		TorreNixSplash studio = root.AddComponent<TorreNixSplash>();
		studio.audi = root.AddComponent<AudioSource>();
		studio.splashSound = Build.Sound("StudioSound", 5f);
		studio.textures = Enumerable.Range(0, 5).Select(i => Build.Texture("studio" + i)).ToArray();
		studio.uiTexture = frame;
		studio.splash = splash;
		studio.loading = loading;
	}
}
