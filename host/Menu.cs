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

		GameObject fighter = Build.Obj("PlayerfighterControl");
		fighter.AddComponent<GUIIMPlayerfighterControl>();

		GameObject gui = Gui();
		gui.AddComponent<GUIStateButtonReciever>();
		gui.AddComponent<GUIIMMissionButtonReciever>();
		// No screen, as a mission starts.
		Screen<GUIIGNone>(gui, GUICS.GUIState.NONE);

		GameObject menu = Screen<GUIIMMenu>(gui, GUICS.GUIState.MENU).gameObject;
		Text(menu, "Menu_Title", "MAIN MENU");
		StateButton(menu, "Menu_Missions", "MISSIONS", GUICS.GUIState.MISSIONS1);
		StateButton(menu, "Menu_Bay", "HANGAR", GUICS.GUIState.BAY1);
		StateButton(menu, "Menu_Achievements", "ACHIEVEMENTS", GUICS.GUIState.ACHIEVEMENTS1);
		StateButton(menu, "Menu_Options", "OPTIONS", GUICS.GUIState.OPTIONS);
		StateButton(menu, "Menu_Impressum", "IMPRESSUM", GUICS.GUIState.IMPRESSUM);
		StateButton(menu, "Menu_Exit", "EXIT", GUICS.GUIState.EXIT);
		GUIIMMenuEquipmentCoin coin = menu.AddComponent<GUIIMMenuEquipmentCoin>();
		coin.sprite = Build.Sprite(menu, "Menu_Coin", "Coin").gameObject.AddComponent<GUISprite>();

		Options(gui);
		MissionScreens(gui);
		BayScreens(gui, fighter);
		AchievementScreens(gui);
	}

	static GUIStateButton StateButton(GameObject parent, string name, string text, GUICS.GUIState state)
	{
		GUIStateButton b = Button<GUIStateButton>(parent, name, text);
		b.state = state;
		return b;
	}

	static void Options(GameObject gui)
	{
		GameObject options = Screen<Options>(gui, GUICS.GUIState.OPTIONS).gameObject;
		Text(options, "Options_Title", "OPTIONS");
		SoundSettingsButton sound = IconButton<SoundSettingsButton>(options, "Options_Sound");
		sound.notMutedImage = "SoundOn";
		sound.mutedImage = "SoundOff";
		MusicSettingsButton music = IconButton<MusicSettingsButton>(options, "Options_Music");
		music.notMutedImage = "MusicOn";
		music.mutedImage = "MusicOff";
		VibrationSettingsButton vibration = IconButton<VibrationSettingsButton>(options, "Options_Vibration");
		vibration.vibrationOn = "VibrationOn";
		vibration.vibrationOff = "VibrationOff";
		IconButton<ControlSettingsButton>(options, "Options_Control");
		StateButton(options, "Options_Social", "SOCIAL", GUICS.GUIState.SOCIAL);
		StateButton(options, "Options_Back", "BACK", GUICS.GUIState.MENU);

		GameObject social = Screen<GUIIMMenu>(gui, GUICS.GUIState.SOCIAL).gameObject;
		Text(social, "Social_Title", "SOCIAL");
		Button<URLButton>(social, "Social_Facebook", "FACEBOOK").url = "https://www.facebook.com/";
		Button<URLButton>(social, "Social_Twitter", "TWITTER").url = "https://twitter.com/";
		StateButton(social, "Social_Credits", "CREDITS", GUICS.GUIState.CREDITS);
		StateButton(social, "Social_Back", "BACK", GUICS.GUIState.OPTIONS);

		GameObject credits = Screen<GUIIMMenu>(gui, GUICS.GUIState.CREDITS).gameObject;
		Text(credits, "Credits_Title", "CREDITS");
		Text(credits, "Credits_Text", "Made by the team.");
		StateButton(credits, "Credits_Back", "BACK", GUICS.GUIState.SOCIAL);

		GameObject impressum = Screen<GUIIMMenu>(gui, GUICS.GUIState.IMPRESSUM).gameObject;
		Text(impressum, "Impressum_Title", "IMPRESSUM");
		Text(impressum, "Impressum_Text", "Publisher and contact.");
		StateButton(impressum, "Impressum_Back", "BACK", GUICS.GUIState.MENU);

		GameObject exit = Screen<GUIIMExit>(gui, GUICS.GUIState.EXIT).gameObject;
		Text(exit, "Exit_Title", "QUIT THE GAME?");
		Button<GUIIMExitButton>(exit, "Exit_Yes", "YES");
		StateButton(exit, "Exit_No", "NO", GUICS.GUIState.MENU);

		GameObject reset = Screen<GUIIMReset>(gui, GUICS.GUIState.RESET).gameObject;
		Text(reset, "Reset_Title", "RESET ALL PROGRESS?");
		Button<GUIIMMissionResetXMLButton>(reset, "Reset_Yes", "YES");
		StateButton(reset, "Reset_No", "NO", GUICS.GUIState.MISSIONS1);
	}

	/// <summary>A settings button whose icon child shows the setting.</summary>
	static T IconButton<T>(GameObject parent, string name) where T : Component
	{
		T button = Button<T>(parent, name, null);
		Build.Sprite(button.gameObject, name + "_Icon", "").gameObject.AddComponent<GUIButtonIcon>();
		return button;
	}

	static void MissionScreens(GameObject gui)
	{
		GameObject list = Screen<GUIIMMissions1>(gui, GUICS.GUIState.MISSIONS1).gameObject;
		Text(list, "Missions1_Title", "MISSIONS");
		foreach (Missions.Mission m in Enum.GetValues(typeof(Missions.Mission)))
		{
			if (m == Missions.Mission.NONE) continue;
			GameObject b = Build.Obj("Mission" + (int)m + "_Button", list);
			Build.Box(b);
			Build.Sprite(b, "Mission" + (int)m + "_Sprite", "MissionButton").gameObject.AddComponent<GUISprite>();
			Text(b, "Mission" + (int)m + "_Label", ((int)m).ToString());
			Build.Set(b.AddComponent<GUIIMMissionButton>(), "mMission", m);
			b.AddComponent<GUIStateButton>().state = GUICS.GUIState.MISSIONS2;
		}
		StateButton(list, "Missions1_Reset", "RESET", GUICS.GUIState.RESET);
		StateButton(list, "Missions1_Back", "BACK", GUICS.GUIState.MENU);

		GameObject details = Screen<GUIIMMissions2>(gui, GUICS.GUIState.MISSIONS2).gameObject;
		Build.Label(details, "Mission_Name", "").gameObject.AddComponent<GUIIMMissionName>();
		Build.Label(details, "Mission_Description", "").gameObject.AddComponent<GUIIMMissionDescription>();
		var difficulties = (Difficulty.Difficulty_Level[])Enum.GetValues(typeof(Difficulty.Difficulty_Level));
		foreach (Difficulty.Difficulty_Level d in difficulties)
		{
			Build.Label(details, "Score_" + d, "").gameObject.AddComponent<GUIIGMission2Score>().difficulty = d;
			foreach (GUIIMMissionAchievments.Achiev a in Enum.GetValues(typeof(GUIIMMissionAchievments.Achiev)))
			{
				GUIIMMissionAchievments medal = Build.Sprite(details, "Medal_" + a + "_" + d, "").gameObject.AddComponent<GUIIMMissionAchievments>();
				medal.achiev = a;
				medal.difficulty = d;
				medal.style = GUIColors.Style.DONTCHANGE;
			}
		}
		var buttons = difficulties.Select(d =>
		{
			GUIIMMissionDifficultyButton b = Button<GUIIMMissionDifficultyButton>(details, "Difficulty_" + d, d.ToString().ToUpper());
			b.difficulty = d;
			b.self = Build.Sprite(b.gameObject, "Difficulty_" + d + "_Sprite", "Difficulty_" + d);
			return b;
		}).ToList();
		buttons.ForEach(b => b.others = buttons.Where(o => o != b).Select(o => o.self).ToList());
		GUIIMMissionStartButton start = Button<GUIIMMissionStartButton>(details, "Mission_Start", "START");
		start.sounds = new List<AudioClip> { Build.Sound("Start1"), Build.Sound("Start2") };
		StateButton(details, "Missions2_Back", "BACK", GUICS.GUIState.MISSIONS1);
	}

	static void AchievementScreens(GameObject gui)
	{
		GameObject list = Screen<GUIIMAchievements>(gui, GUICS.GUIState.ACHIEVEMENTS1).gameObject;
		Text(list, "Achievements1_Title", "ACHIEVEMENTS");
		foreach (GUIAchievementInfoCS.Achievement a in Enum.GetValues(typeof(GUIAchievementInfoCS.Achievement)))
		{
			GUIIMAchievement b = Button<GUIIMAchievement>(list, "Achievement_" + a, null);
			b.achievement = a;
			b.state = GUICS.GUIState.ACHIEVEMENTS2;
			Build.Sprite(b.gameObject, "Achievement_" + a + "_Locked", "");
			Build.Sprite(b.gameObject, "Achievement_" + a + "_Unlocked", "");
		}
		StateButton(list, "Achievements1_Back", "BACK", GUICS.GUIState.MENU);

		GameObject details = Screen<GUIIMAchievements>(gui, GUICS.GUIState.ACHIEVEMENTS2).gameObject;
		Build.Label(details, "Achievement_Name", "").gameObject.AddComponent<GUIIMAchievementName>();
		Build.Label(details, "Achievement_Description", "").gameObject.AddComponent<GUIIMAchievementDescription>();
		foreach (GUIIMAchievements.AchievementStep s in Enum.GetValues(typeof(GUIIMAchievements.AchievementStep)))
		{
			GameObject step = Build.Obj("Step_" + s, details);
			GUIIMAchievementIconStep icon = step.AddComponent<GUIIMAchievementIconStep>();
			icon.step = s;
			icon.locked = Build.Sprite(step, "Step_" + s + "_Locked", "");
			icon.unlocked = Build.Sprite(step, "Step_" + s + "_Unlocked", "");
			Build.Label(step, "Step_" + s + "_Counter", "");
		}
		StateButton(details, "Achievements2_Back", "BACK", GUICS.GUIState.ACHIEVEMENTS1);
	}

	static readonly Module.ModuleSlot[] EquipSlots =
	{
		Module.ModuleSlot.WEAPONSLOT1, Module.ModuleSlot.WEAPONSLOT2, Module.ModuleSlot.RECHARGEABLESLOT1,
		Module.ModuleSlot.RECHARGEABLESLOT2, Module.ModuleSlot.SUPPORTSLOT1,
	};

	static Module.ModuleCategory SlotCategory(Module.ModuleSlot slot)
	{
		return slot <= Module.ModuleSlot.WEAPONSLOT2 ? Module.ModuleCategory.WEAPON
			: slot <= Module.ModuleSlot.RECHARGEABLESLOT2 ? Module.ModuleCategory.RECHARGEABLE : Module.ModuleCategory.SUPPORT;
	}

	/// <summary>A module's tile prefab: tappable, with the module's name label and icon.</summary>
	static GameObject ModuleTile(string name, string prefix)
	{
		GameObject tile = Engine.NewAsset(name);
		Build.Box(tile);
		Build.Label(tile, prefix + "_Label", "");
		Build.Sprite(tile, prefix + "_Icon", "").gameObject.AddComponent<GUIButtonIcon>();
		return tile;
	}

	static void BayScreens(GameObject gui, GameObject fighter)
	{
		var categories = (Module.ModuleCategory[])Enum.GetValues(typeof(Module.ModuleCategory));
		GUIIMBay1 bay1 = Screen<GUIIMBay1>(gui, GUICS.GUIState.BAY1);
		GameObject equip = bay1.gameObject;
		Text(equip, "Bay1_Title", "HANGAR");
		GUIIMBay1HelpButton help1 = Button<GUIIMBay1HelpButton>(equip, "Bay1_Help", "DRAG A MODULE INTO A SLOT OF ITS COLOUR");
		help1.tag = "Help";
		help1.screen = equip;

		GameObject module = ModuleTile("DragNDropModule", "DND");
		DragNDropModule dnd = module.AddComponent<DragNDropModule>();
		dnd.mBackground = Build.Sprite(module, "DND_Background", "ModuleBackground");
		dnd.audioClip = Build.Sound("Equip");

		foreach (Module.ModuleCategory c in categories)
		{
			GameObject column = Build.Obj("Bay1_" + c, equip);
			Build.Sprite(column, "Bay1_" + c + "_Background", "ListBackground").gameObject.AddComponent<GUIIMBay1Background>().moduleCategory = c;
			GameObject list = Build.Obj("Module_List", column);
			Build.Box(list);
			list.AddComponent<UITable>();
			DragNDropModuleList moduleList = list.AddComponent<DragNDropModuleList>();
			moduleList.mCategory = c;
			moduleList.DragNDropModule = module;
		}
		foreach (Module.ModuleSlot slot in EquipSlots)
		{
			GameObject go = Build.Obj("Slot_" + slot, equip);
			Build.Box(go);
			Build.Sprite(go, "Slot_" + slot + "_Sprite", "Slot");
			DragNDropSlot s = go.AddComponent<DragNDropSlot>();
			s.moduleSlot = slot;
			s.moduleCategory = SlotCategory(slot);
			s.DragNDropModule = module;
		}
		Button<GUIIMBayPreview>(equip, "Bay1_Preview", "PREVIEW").playerfighter = fighter;
		StateButton(equip, "Bay1_Upgrades", "UPGRADES", GUICS.GUIState.BAY2);
		StateButton(equip, "Bay1_Back", "BACK", GUICS.GUIState.MENU);
		GUIIMRotateAroundPlayer rotate = GameObject.Find("Main Camera").AddComponent<GUIIMRotateAroundPlayer>();
		rotate.target = fighter.transform;

		GameObject upgrades = Screen<GUIIMBay2>(gui, GUICS.GUIState.BAY2).gameObject;
		upgrades.AddComponent<GUIIMBayModuleButtonReciever>();
		upgrades.AddComponent<GUIIMBayModuleSkillButtonReciever>();
		upgrades.AddComponent<GUIIMBayModuleResetButtonReciever>();
		GUIIMBay2HelpButton help2 = Button<GUIIMBay2HelpButton>(upgrades, "Bay2_Help", "SPEND UPGRADE POINTS ON SKILLS");
		help2.tag = "Help";
		help2.screen = upgrades;
		Build.Sprite(upgrades, "Bay2_Background", "Background").gameObject.AddComponent<GUIIMBay2Background>();

		GameObject moduleButton = ModuleTile("GUIIMBayModuleButton", "Upgrade");
		GUIIMBayModuleButton mb = moduleButton.AddComponent<GUIIMBayModuleButton>();
		mb.mBackground = Build.Sprite(moduleButton, "Upgrade_Background", "ModuleBackground");
		mb.equiped = Build.Sprite(moduleButton, "Upgrade_Equipped", "Equipped");
		foreach (Module.ModuleCategory c in categories)
		{
			GameObject column = Build.Obj("Bay2_" + c, upgrades);
			Build.Sprite(column, "Bay2_" + c + "_Background", "ListBackground").gameObject.AddComponent<GUIIMBayModuleListBackground>().moduleCategory = c;
			GameObject list = Build.Obj("Upgrade_List_" + c, column);
			list.AddComponent<UITable>();
			GUIIMBayUpgradeModuleList upgradeList = list.AddComponent<GUIIMBayUpgradeModuleList>();
			upgradeList.mCategory = c;
			upgradeList.UpgradeModule = moduleButton;
		}
		Build.Label(upgrades, "Module_Name", "").gameObject.AddComponent<GUIIMBayModuleNameLabel>();
		Build.Label(upgrades, "Module_Text", "").gameObject.AddComponent<GUIIMBayModuleText>();
		foreach (Module.ModuleSkill skill in Enum.GetValues(typeof(Module.ModuleSkill)))
		{
			if (skill == Module.ModuleSkill.SKILL0) continue;
			Build.Set(Build.Label(upgrades, "Skill_Text_" + skill, "").gameObject.AddComponent<GUIIMBayModuleDescriptionLabel>(), "mModuleSkill", skill);
			GUIIMBayModuleSkillButton b = Button<GUIIMBayModuleSkillButton>(upgrades, "Skill_" + skill, null);
			Build.Set(b, "mModuleSkill", skill);
			Build.Sprite(b.gameObject, "Skill_" + skill + "_Icon", "").gameObject.AddComponent<GUIButtonIcon>();
			b.bg = Build.Sprite(b.gameObject, "Skill_" + skill + "_Background", "SkillBackground").gameObject.AddComponent<GUISprite>();
			b.coin = Build.Sprite(b.gameObject, "Skill_" + skill + "_Coin", "Coin").gameObject.AddComponent<GUISprite>();
			b.upgrade = Build.Sound("Upgrade");
		}
		Build.Label(upgrades, "Upgrade_Points", "").gameObject.AddComponent<GUIIMBayUpgradePointsLabel>();
		Button<GUIIMBay2ResetAllButton>(upgrades, "Bay2_ResetAll", "RESET ALL");
		StateButton(upgrades, "Bay2_Back", "BACK", GUICS.GUIState.BAY1);
	}
}
