using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// What the menu and every mission scene hold alike: the controllers the Singleton looks up, the
/// save with its info holders, audio, the object pools with the player and module prefabs, and
/// GUICS with its shared parts.
/// </summary>
public static partial class Scenes
{
	public static readonly ObjectPoolCS.ModuleType[] ModuleTypes = (ObjectPoolCS.ModuleType[])Enum.GetValues(typeof(ObjectPoolCS.ModuleType));

	public static Module.ModuleCategory CategoryOf(ObjectPoolCS.ModuleType type)
	{
		switch (type)
		{
			case ObjectPoolCS.ModuleType.GATLING:
			case ObjectPoolCS.ModuleType.PLASMA:
			case ObjectPoolCS.ModuleType.SPREADLING:
			case ObjectPoolCS.ModuleType.MISSILE:
				return Module.ModuleCategory.WEAPON;
			case ObjectPoolCS.ModuleType.SHIELD:
			case ObjectPoolCS.ModuleType.ARMOR:
				return Module.ModuleCategory.SUPPORT;
			default:
				return Module.ModuleCategory.RECHARGEABLE;
		}
	}

	static void Controllers()
	{
		Build.Obj("UpdateController").AddComponent<UpdateController>();
		Save();
		Difficulty difficulty = Build.Obj("Difficulty").AddComponent<Difficulty>();
		difficulty.armorMultiplier = new[] { 1f, 1.5f, 2f };
		difficulty.weaponMultiplier = new[] { 1f, 1.25f, 1.5f };
		difficulty.scoreMultiplier = new[] { 1, 2, 3 };
		difficulty.variant = 0.5f;
		Audio();
		Build.Obj("Statistic").AddComponent<Statistic>();
		Build.Obj("ObjectController").AddComponent<ObjectController>();
		VariableContainer variables = Build.Obj("VariableContainer").AddComponent<VariableContainer>();
		variables.animationClips = ShipClips();
		variables.Materials = new List<Material> { Build.Material("Hull") };
		variables.DissolveMaterials = new List<Material> { Build.Material("Hull_Dissolve") };
		variables.RedMaterials = new List<Material> { Build.Material("Hull_Red") };
		variables.white = Build.Material("White");
		Pools();
	}

	static void Save()
	{
		GameObject root = Build.Obj("XMLAS");
		XMLAS xml = root.AddComponent<XMLAS>();
		xml.Levels = Enum.GetValues(typeof(Missions.Mission)).Cast<Missions.Mission>().Where(m => m != Missions.Mission.NONE).ToList();
		xml.Modules = new List<DefaultModule>();
		GameObject modules = Build.Obj("DefaultModules", root);
		foreach (ObjectPoolCS.ModuleType type in ModuleTypes)
		{
			DefaultModule m = Build.Add<DefaultModule>(modules, type.ToString());
			m.ModuleType = type;
			m.ModuleCategory = CategoryOf(type);
			m.IsAvailable = type == ObjectPoolCS.ModuleType.GATLING;
			m.ModuleSlot = type == ObjectPoolCS.ModuleType.GATLING ? Module.ModuleSlot.WEAPONSLOT1 : Module.ModuleSlot.NONE;
			m.ModuleSkills = new List<Module.ModuleSkill> { Module.ModuleSkill.SKILL0 };
			xml.Modules.Add(m);
		}

		GameObject moduleInfo = Build.Obj("ModuleInfo", root);
		moduleInfo.AddComponent<ModuleInfoCS>();
		foreach (ObjectPoolCS.ModuleType type in ModuleTypes)
		{
			ModuleInfoAS info = Build.Add<ModuleInfoAS>(moduleInfo, type + "_Info");
			Build.Set(info, "mModuleType", type);
			info.moduleDescription = "The " + type + " module.";
			info.Texts = Enumerable.Range(0, 5).Select(i => type + " skill " + i + ".").ToList();
		}

		GameObject achievements = Build.Obj("AchievementInfo", root);
		achievements.AddComponent<GUIAchievementInfoCS>();
		foreach (GUIAchievementInfoCS.Achievement a in Enum.GetValues(typeof(GUIAchievementInfoCS.Achievement)))
		{
			GUIAchievementInfoAS info = Build.Add<GUIAchievementInfoAS>(achievements, a + "_Info");
			info.achievement = a;
			info.achievementName = a.ToString();
			info.achievementDescription = "Earn " + a + ".";
			info.steps = new List<int> { 5, 25, 100 };
		}

		GameObject missions = Build.Obj("MissionInfo", root);
		missions.AddComponent<GUIIMMissionInfoCS>();
		foreach (Missions.Mission m in Enum.GetValues(typeof(Missions.Mission)))
		{
			GUIIMMissionInfoAS info = Build.Add<GUIIMMissionInfoAS>(missions, m + "_Info");
			int n = (int)m;
			Build.Set(info, "mMission", m);
			Build.Set(info, "mMissionName", m == Missions.Mission.NONE ? "NO MISSION" : "MISSION " + n);
			Build.Set(info, "mMissionInfo", m == Missions.Mission.NONE ? "No briefing." : "Briefing of mission " + n + ".");
			Build.Set(info, "missionTexture", Build.Texture("Mission" + n));
		}
	}

	static void Audio()
	{
		GameObject root = Build.Obj("AudioCS");
		root.AddComponent<AudioSource>();
		AudioCS audio = root.AddComponent<AudioCS>();
		audio.unpitchedSoundSource = Build.Add<AudioSource>(root, "UnpitchedSounds");
		audio.pitchedSoundSource = Build.Add<AudioSource>(root, "PitchedSounds");
		audio.minPitch = 0.9f;
		audio.maxPitch = 1.1f;
		audio.introMusic = Build.Sound("IntroMusic", 20f);
		audio.bossMusic = Build.Sound("BossMusic", 30f);
		audio.MusicClips = new[] { Build.Sound("Track1", 30f), Build.Sound("Track2", 30f) };
	}

	static List<AnimationClip> sShipClips;

	/// <summary>
	/// The clips every ship gets from the VariableContainer: the player's (the intro carries the
	/// event that anchors the ship to the camera) and the level's flight paths.
	/// </summary>
	static List<AnimationClip> ShipClips()
	{
		return sShipClips = new List<AnimationClip>
		{
			Build.Clip("PlayerfighterStartMission", 2f),
			Build.Event(Build.Clip("PlayerfighterIntro", 3f), 3f, "AnchorToCamera"),
			Build.Clip("HawkAttack", 4f), Build.Clip("HawkIdle", 2f, WrapMode.Loop),
			Build.Clip("FrachterPass", 6f), Build.Clip("BumperArrive", 3f), Build.Clip("BumperIdle", 2f, WrapMode.Loop),
		};
	}

	static AnimationClip ShipClip(string name)
	{
		return sShipClips.Single(c => c.name == name);
	}

	/// <summary>GUICS with the fade, the loading screen, the achievement pop-up and the in-game text.</summary>
	static GameObject Gui()
	{
		GameObject root = Build.Obj("GUI");
		root.layer = 8;
		GUIColors colors = root.AddComponent<GUIColors>();
		colors.weapon = new Color(1f, 0.3f, 0.3f);
		colors.weaponHighlight = new Color(1f, 0.6f, 0.6f);
		colors.rechargeable = new Color(0.3f, 1f, 0.3f);
		colors.rechargeableHighlight = new Color(0.6f, 1f, 0.6f);
		colors.support = new Color(0.3f, 0.3f, 1f);
		colors.supportHighlight = new Color(0.6f, 0.6f, 1f);
		colors.buttonDefault = colors.label = Color.white;
		colors.buttonHover = new Color(0.8f, 0.8f, 0.8f);
		colors.buttonSelected = Color.yellow;
		GUICS gui = root.AddComponent<GUICS>();
		gui.audioClip = Build.Sound("MissionStart");
		GameObject floatingText = Engine.NewAsset("FloatingText");
		floatingText.layer = 8;
		floatingText.AddComponent<UILabel>();
		floatingText.AddComponent<GUIFloatingText>();
		gui.floatingTextPrefab = floatingText;

		GameObject fade = Build.Obj("Fade", root);
		Build.Box(fade);
		Build.Sprite(fade, "Fade_Sprite", "Black");
		fade.AddComponent<GUIFade>();

		GameObject loading = Build.Obj("LoadingScreen", root);
		Build.Box(loading);
		Build.Add<UITexture>(loading, "Loading_Texture");
		GUILoadingScreen screen = loading.AddComponent<GUILoadingScreen>();
		screen.titel = Build.Label(loading, "Loading_Title", "");
		screen.description = Build.Label(loading, "Loading_Description", "");

		GameObject popup = Build.Obj("AchievementPopUp", root);
		GUIAchievementPopUp achievementPopUp = popup.AddComponent<GUIAchievementPopUp>();
		achievementPopUp.icon = Build.Sprite(popup, "AchievementPopUp_Icon", "");
		achievementPopUp.sounds = new List<AudioClip> { Build.Sound("Achievement") };

		GameObject text = Build.Obj("Text", root);
		GUIIGText igText = text.AddComponent<GUIIGText>();
		igText.overheatText = Build.Label(text, "Overheat_Label", "").gameObject.AddComponent<GUILabel>();
		igText.rechargeText = Build.Label(text, "Recharge_Label", "").gameObject.AddComponent<GUILabel>();
		igText.icon = Build.Sprite(text, "Recharge_Icon", "");
		igText.readySound = Build.Sound("Ready");
		return root;
	}

	/// <summary>A screen of the given class for a GUI state, under GUICS.</summary>
	static T Screen<T>(GameObject gui, GUICS.GUIState state) where T : GUIScreen
	{
		T screen = Build.Add<T>(gui, state.ToString());
		Build.Set(screen, "mGUIState", state);
		return screen;
	}

	/// <summary>A label that scales with its screen and takes the GUI's label colour.</summary>
	static GUILabel Text(GameObject parent, string name, string text)
	{
		return Build.Label(parent, name, text).gameObject.AddComponent<GUILabel>();
	}

	/// <summary>A tappable button object of the given class, with a label.</summary>
	static T Button<T>(GameObject parent, string name, string text) where T : Component
	{
		GameObject go = Build.Obj(name, parent);
		Build.Box(go);
		if (text != null) Text(go, name + "_Label", text);
		return go.AddComponent<T>();
	}
}
