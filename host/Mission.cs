/*
 * Builds every mission scene from code, in order: the physics layer matrix, then the camera rig
 * with the player's input inside it, the background and GUI cameras, scene markers,
 * GameController, the level, and last the GUI with its state screens. The main camera and the GUI
 * camera split the world by layer. The main one draws everything except GuiLayer, and the GUI one
 * draws only GuiLayer from a point far from the level. One screen is made per GUICS.GUIState, and
 * buttons move between them; Action and EndScreens each fill a group of screens on the shared gui
 * object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The mission scenes (build indices 1-10), one builder for all: the camera rig the code looks up
/// by name and tag, the player's input, GameController, the level and GUICS with the in-game
/// screens.
/// </summary>
public static partial class Scenes
{
	/// <summary>
	/// GuiLayer is the bit that both camera culling masks below include or exclude. ButtonLayer is
	/// the layer InView puts touchable buttons on.
	/// </summary>
	public const int GuiLayer = 8, ButtonLayer = 10;
	/// <summary>
	/// Both the GUI camera and InView use this point, so buttons stay lined up with the camera if
	/// it moves.
	/// </summary>
	static readonly Vector3 GuiCameraPosition = new Vector3(5000, 5000, 0);

	/// <summary>Layer pairs that collide, as CollisionComponent.SetMask gives them; every other pair is ignored.</summary>
	static readonly int[][] Colliding =
	{
		new[] { 11, 13 }, new[] { 11, 14 }, new[] { 11, 15 }, new[] { 11, 16 }, new[] { 11, 21 }, new[] { 11, 24 }, new[] { 11, 25 }, new[] { 11, 26 },
		new[] { 12, 13 }, new[] { 12, 14 }, new[] { 12, 15 }, new[] { 12, 16 }, new[] { 12, 21 }, new[] { 12, 24 }, new[] { 12, 28 },
	};

	static void Mission()
	{
		// Visits each unordered layer pair once, since b starts at a. Physics.IgnoreLayerCollision
		// is symmetric, so one call per pair is enough. A pair collides only if Colliding lists it
		// with the smaller layer first: a=11, b=13 is found and collides, while a=13, b=13 is not
		// listed and is ignored.
		for (int a = 0; a < 32; a++)
			for (int b = a; b < 32; b++)
				Physics.IgnoreLayerCollision(a, b, !Colliding.Any(p => p[0] == a && p[1] == b));

		Controllers();

		// The rig nests root, then rotation, then height, then camera. The player container hangs
		// off the rotation node, so the player turns with the camera but is not lifted with it.
		GameObject zAxis = Build.Obj("GameControl_Camera(Z Movement)");
		zAxis.AddComponent<Animation>().playAutomatically = false;
		CameraController cameraController = zAxis.AddComponent<CameraController>();
		cameraController.camSpeed = 10f;
		GameObject rotation = Build.Obj("CameraContainer(Rotation)", zAxis);
		// The camera sits 40 units above the rotation node.
		GameObject yAxis = Build.At(Build.Obj("Camera(Y Movement)", rotation), 0, 40, 0);
		GameObject cameraObject = Build.Obj("Main Camera", yAxis);
		// A 90 degree turn about X points the camera's forward axis down -Y, so it looks straight
		// down at the player.
		cameraObject.transform.localRotation = Quaternion.Euler(90, 0, 0);
		cameraObject.tag = "MainCamera";
		// Draws every layer except GuiLayer, so GUI objects stay out of the game view.
		cameraObject.AddComponent<Camera>().cullingMask = ~(1 << GuiLayer);
		GameObject container = Build.Obj("PlayerContainer", rotation);
		container.tag = "PlayerContainer";
		// Placed at z = -20, the same depth as the GameController below.
		GameObject playerInput = Build.At(Build.Obj("PlayerInput", container), 0, 0, -20);
		GameObject anchor = Build.Obj("CameraContainer(ObjectAnchor)", playerInput);
		InputCS input = playerInput.AddComponent<InputCS>();
		// InputCS gets the anchor child, not its own transform.
		input.model = anchor.transform;
		// A marker 60 units up, handed to the intro start button as its camera target.
		GameObject intro = Build.At(Build.Obj("IntroCameraPosition"), 0, 60, 0);

		GameObject background = Build.Obj("BackgroundCamera");
		// A culling mask of 0 draws no layers, so this camera renders no objects.
		background.AddComponent<Camera>().cullingMask = 0;
		GameObject guiCamera = Build.Obj("GUICamera");
		guiCamera.transform.position = GuiCameraPosition;
		guiCamera.tag = "GUICamera";
		guiCamera.layer = GuiLayer;
		Camera gc = guiCamera.AddComponent<Camera>();
		// With orthographic size 1 the view is 2 units tall, which is the vertical spread InView
		// uses.
		gc.orthographic = true;
		gc.orthographicSize = 1;
		gc.cullingMask = 1 << GuiLayer;
		// A tagged marker 570 units down the z axis.
		Build.At(Build.Obj("EndPoint"), 0, 0, 570).tag = "EndPoint";
		Build.Obj("FireAndForgetCS").AddComponent<FireAndForgetCS>();
		Build.Obj("Joystick").AddComponent<Joystick>();

		GameController game = Build.At(Build.Obj("GameController"), 0, 0, -20).AddComponent<GameController>();
		GameObject fireworks = Engine.NewAsset("Fireworks");
		// The fireworks particle system lives on an asset object, not in the scene hierarchy.
		game.fireworksPrefab = fireworks.AddComponent<ParticleSystem>();

		GameObject level = Build.Obj("LevelStructure");
		level.AddComponent<CheckLevelStructure>();
		Level(level);

		GameObject gui = Gui();
		gui.AddComponent<GUIStateButtonReciever>();
		// Each Screen call makes the screen component for one GUI state; the intro, pause and end
		// screens use its gameObject as the parent for their text and buttons.
		GameObject introScreen = Screen<GUIIGIntro>(gui, GUICS.GUIState.INTRO).gameObject;
		Text(introScreen, "Intro_Title", "GET READY");
		GUIIGIntroStartButton start = Button<GUIIGIntroStartButton>(introScreen, "Intro_Start", "START");
		// Start moves the GUI to state NONE and gives the intro marker as the camera target.
		start.state = GUICS.GUIState.NONE;
		start.cameraTargetPosition = intro.transform;
		Screen<GUIIGNone>(gui, GUICS.GUIState.NONE);
		Action(gui);
		EndScreens(gui);
		GameObject pause = Screen<GUIIGPause>(gui, GUICS.GUIState.PAUSE).gameObject;
		Text(pause, "Pause_Title", "PAUSE");
		StateButton(pause, "Pause_Resume", "RESUME", GUICS.GUIState.ACTION);
		Button<GUIIGMainMenuButton>(pause, "Pause_Menu", "MENU");
	}

	/// <summary>A button the GUI camera sees at that point of the screen (0 to 1 across and up), so a touch there hits it and does not steer.</summary>
	static void InView(GameObject button, float x, float y)
	{
		// Buttons on ButtonLayer get a 0.3 by 0.3 box so a touch ray can hit them.
		button.layer = ButtonLayer;
		// Maps the 0 to 1 screen fraction around the GUI camera point. Example: x = 0.875, y =
		// 0.15 gives offsets (0.375 * 3, -0.35 * 2) = (1.125, -0.7), so the button sits at
		// (5001.125, 4999.3, 5), 5 units in front of the camera. The y factor 2 matches the view's
		// height; the x factor 3 matches its width only at a 3:2 aspect.
		button.transform.position = GuiCameraPosition + new Vector3((x - 0.5f) * 3f, (y - 0.5f) * 2f, 5f);
		Build.Box(button).size = new Vector3(0.3f, 0.3f, 1f);
	}

	/// <summary>The ACTION screen: lives, score, heat, the module buttons, the bars and the progress.</summary>
	static void Action(GameObject gui)
	{
		// The ACTION screen component keeps references to the lives, the help object and, through
		// its children, the score, bars and buttons.
		GUIIGAction action = Screen<GUIIGAction>(gui, GUICS.GUIState.ACTION);
		GameObject screen = action.gameObject;
		action.life1 = Build.Sprite(screen, "Life1", "Life");
		action.life2 = Build.Sprite(screen, "Life2", "Life");
		action.life3 = Build.Sprite(screen, "Life3", "Life");
		// Tagged "Help"; the help button gets the screen it belongs to, and the action screen gets
		// the button's object.
		GUIIGHelpButton help = Button<GUIIGHelpButton>(screen, "Action_Help", "TAP THE FIRE BUTTON TO FIRE");
		help.tag = "Help";
		help.screen = screen;
		action.help = help.gameObject;

		GUIIGScore score = Build.Obj("Score", screen).AddComponent<GUIIGScore>();
		// The label starts at score 0 and multiplier 0 on two lines.
		score.score = Text(score.gameObject, "Score_Label", "SCORE - 0\nX0");

		GameObject heatBar = Build.Obj("HeatBar", screen);
		heatBar.AddComponent<UIAnchor>();
		GUIIGHeatBar bar = heatBar.AddComponent<GUIIGHeatBar>();
		bar.sprite = Build.Sprite(heatBar, "HeatBar_Sprite", "Bar");
		bar.stretch = bar.sprite.gameObject.AddComponent<UIStretch>();
		// The stretch sizes the sprite to a quarter of the width and 3% of the height.
		bar.stretch.relativeSize = new Vector2(0.25f, 0.03f);
		bar.label = Text(heatBar, "HeatBar_Label", "0");
		// The colour fields are set by name through Build.Set. Heat runs green, then yellow, then
		// red.
		Build.Set(bar, "min", Color.green);
		Build.Set(bar, "mid", Color.yellow);
		Build.Set(bar, "max", Color.red);

		// No label text; the fire button is an icon placed at the lower right and linked to the
		// heat bar it fills.
		GUIIGHeatButton fire = Button<GUIIGHeatButton>(screen, "Fire_Button", null);
		InView(fire.gameObject, 0.875f, 0.15f);
		fire.bar = bar;
		fire.OverHeatSound = Build.Sound("Overheat");
		fire.sprite = Build.Sprite(fire.gameObject, "Fire_Icon", "FireTriggerOff").gameObject.AddComponent<GUIButtonIcon>();

		// Two rechargeable buttons share the left edge. Slot 1 sits at height 0.15, and slot 2
		// sits higher at 0.35.
		foreach (Module.ModuleSlot slot in new[] { Module.ModuleSlot.RECHARGEABLESLOT1, Module.ModuleSlot.RECHARGEABLESLOT2 })
		{
			GUIIGRechargeableButton b = Button<GUIIGRechargeableButton>(screen, "Rechargeable_" + slot, null);
			InView(b.gameObject, 0.125f, slot == Module.ModuleSlot.RECHARGEABLESLOT1 ? 0.15f : 0.35f);
			b.ModuleSlot = slot;
			b.mIcon = Build.Sprite(b.gameObject, "Rechargeable_" + slot + "_Icon", "");
			b.mBackground = Build.Sprite(b.gameObject, "Rechargeable_" + slot + "_Fill", "Fill");
		}

		// ARMOR and SHIELD each get a bar of the same size as the heat bar.
		foreach (ObjectPoolCS.ModuleType type in new[] { ObjectPoolCS.ModuleType.ARMOR, ObjectPoolCS.ModuleType.SHIELD })
		{
			GUIIGBar b = Build.Obj(type + "_Bar", screen).AddComponent<GUIIGBar>();
			b.ModuleType = type;
			b.uISprite = Build.Sprite(b.gameObject, type + "_Bar_Sprite", "Bar");
			b.uISprite.gameObject.AddComponent<UIStretch>().relativeSize = new Vector2(0.25f, 0.03f);
			b.label = Text(b.gameObject, type + "_Bar_Label", "");
			// The colours run the other way from the heat bar: red at the low end (the field is
			// named mMix) and green at the top.
			Build.Set(b, "mMix", Color.red);
			Build.Set(b, "mMid", Color.yellow);
			Build.Set(b, "mMax", Color.green);
		}

		// UIProgressBar and GUIIGProgress sit on the same object.
		Build.Obj("Progress", screen).AddComponent<UIProgressBar>().gameObject.AddComponent<GUIIGProgress>();
	}

	/// <summary>DEATH (the last mission has the lite defeat screen), VICTORY, RATING and CREDITS.</summary>
	static void EndScreens(GameObject gui)
	{
		GameObject death;
		// Build index 10 gets the lite defeat screen with highscore panels. Every other mission
		// gets the plain defeat screen.
		if (Application.loadedLevel == 10)
		{
			GUIIGDefeatLite lite = Screen<GUIIGDefeatLite>(gui, GUICS.GUIState.DEATH);
			death = lite.gameObject;
			lite.sounds = new List<AudioClip> { Build.Sound("Defeat") };
			GameObject newScore = Build.Obj("NewHighscore", death);
			lite.newHighscore = newScore.AddComponent<GUIIGNewHighscore>();
			// The new-highscore panel gets labels for the old name, the old score, the new score
			// and the name input.
			lite.newHighscore.oldHighscoreName = Build.Label(newScore, "NewHighscore_OldName", "");
			lite.newHighscore.oldHighscore = Build.Label(newScore, "NewHighscore_Old", "");
			lite.newHighscore.newHighscore = Build.Label(newScore, "NewHighscore_New", "");
			lite.newHighscore.inputLabel = Build.Label(newScore, "NewHighscore_Input", "");
			GameObject noScore = Build.Obj("NoHighscore", death);
			lite.noHighscore = noScore.AddComponent<GUIIGNoHighscore>();
			lite.noHighscore.currentScore = Build.Label(noScore, "NoHighscore_Score", "");
			lite.noHighscore.currentScoreName = Build.Label(noScore, "NoHighscore_ScoreName", "");
			lite.noHighscore.highScore = Build.Label(noScore, "NoHighscore_Highscore", "");
			lite.noHighscore.highscoreName = Build.Label(noScore, "NoHighscore_HighscoreName", "");
		}
		else
		{
			GUIIGDefeat defeat = Screen<GUIIGDefeat>(gui, GUICS.GUIState.DEATH);
			death = defeat.gameObject;
			defeat.sounds = new List<AudioClip> { Build.Sound("Defeat") };
		}
		// Whichever branch ran, the death screen gets the same title and buttons.
		Text(death, "Death_Title", "MISSION FAILED");
		Button<GUIIGRestartLevelButton>(death, "Death_Restart", "RESTART");
		Button<GUIIGMainMenuButton>(death, "Death_Menu", "MENU");

		GUIIGVictory victory = Screen<GUIIGVictory>(gui, GUICS.GUIState.VICTORY);
		GameObject screen = victory.gameObject;
		// Three flag objects, placed at x = 0, 1 and 2 with height 1.
		victory.flags = Enumerable.Range(0, 3).Select(i => Build.At(Build.Obj("Victory_Flag" + i, screen), i, 1, 0)).ToArray();
		victory.score = Build.Label(screen, "Victory_Score", "");
		victory.enemyKillsPercent = Build.Label(screen, "Victory_KillsPercent", "");
		victory.bonusKillsPercent = Build.Label(screen, "Victory_BonusPercent", "");
		victory.newModule = Build.Label(screen, "Victory_NewModule", "");
		victory.enemyKillsMedal = Build.Sprite(screen, "Victory_KillsMedal", "");
		victory.bossKillMedal = Build.Sprite(screen, "Victory_BossMedal", "");
		victory.bonusKillMedal = Build.Sprite(screen, "Victory_BonusMedal", "");
		victory.enemyKillsCoin = Build.Sprite(screen, "Victory_KillsCoin", "Coin");
		victory.bossKillCoin = Build.Sprite(screen, "Victory_BossCoin", "Coin");
		victory.bonusKillsCoin = Build.Sprite(screen, "Victory_BonusCoin", "Coin");
		victory.module1 = Build.Sprite(screen, "Victory_Module", "");
		// The victory screen's mod1 is fixed to GATLING.
		victory.mod1 = ObjectPoolCS.ModuleType.GATLING;
		victory.MedalScale = Build.Sound("Medal");
		victory.CoinSound = Build.Sound("Coin");
		victory.FlagSound = Build.Sound("Flag");
		Button<GUIIGMainMenuButton>(screen, "Victory_Menu", "MENU");
		// Rate sends the GUI to the RATING state.
		StateButton(screen, "Victory_Rate", "RATE US", GUICS.GUIState.RATING);

		// Rating and credits use the plain GUIIGNone screen.
		GameObject rating = Screen<GUIIGNone>(gui, GUICS.GUIState.RATING).gameObject;
		Text(rating, "Rating_Title", "DO YOU LIKE THE GAME?");
		GUIIGRateYesButton yes = Button<GUIIGRateYesButton>(rating, "Rating_Yes", "YES");
		yes.state = GUICS.GUIState.CREDITS;
		yes.url = "https://www.example.com/rate";
		// Yes and No both lead to the CREDITS state.
		Button<GUIIGRateNoButton>(rating, "Rating_No", "NO").state = GUICS.GUIState.CREDITS;

		GameObject credits = Screen<GUIIGNone>(gui, GUICS.GUIState.CREDITS).gameObject;
		Text(credits, "Credits_Title", "CREDITS");
		Text(credits, "Credits_Text", "Made by the team.");
		Button<GUIIGMainMenuButton>(credits, "Credits_Menu", "MENU");
	}
}
