/*
 * Checks play inside Mission1: the intro, each control scheme, steering limits, weapon heat,
 * modules and damage. Then appends steps to Begin, which waits out loading and the intro. ShipX
 * reads the sideways position of the object that takes the player's input. Tests set the control
 * scheme, fitted modules and vibration in the save, and mark the in-game help seen so it does not
 * pause play.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MissionSceneTests : Play
{
	static readonly string[] Begin = { "wait 6", "click Intro_Start", "wait 4" };

	static string[] Then(params string[] more) { return Begin.Concat(more).ToArray(); }

	static float ShipX() { return GameObject.Find("PlayerInput").transform.localPosition.x; }

	[Fact]
	public void TheIntroLeadsToActionWithTheShipRidingTheCamera()
	{
		// One second in, the loading screen still shows the mission title.
		Assert.Contains("label Loading_Title \"MISSION 1\"", Run("Mission1", "wait 1", "show"));
		string output = Run("Mission1", Then("show"));
		Assert.Contains("state ACTION", output);
		Assert.Contains("music IntroMusic", output);
		Assert.Contains("label ARMOR_Bar_Label \"100\"", output);
		Assert.Equal(GameObject.Find("CameraContainer(ObjectAnchor)").transform, Object.FindObjectOfType<PlayershipCS>().transform.parent);
		// The camera rides at height 60, compared to two decimal places.
		Assert.Equal(60f, GameObject.Find("Main Camera").transform.position.y, 2);
	}

	/// <summary>
	/// The first command sets steering up and the second is repeated twenty times. Relative touch
	/// begins at one point and moves 120 pixels right, absolute touch holds a point to the right,
	/// tilt leans right and the stick is held right.
	/// </summary>
	[Theory]
	[InlineData(ControlSettingsButton.Control.TOUCHRELATIVE, "touch 0 Began 480 320", "touch 0 Moved 600 320")]
	[InlineData(ControlSettingsButton.Control.TOUCHABSOLUTE, "touch 0 Moved 700 320", "touch 0 Moved 700 320")]
	[InlineData(ControlSettingsButton.Control.TILT, "tilt 0.6 -0.55 0", "wait 0.2")]
	[InlineData(ControlSettingsButton.Control.JOYSTICK, "stick 1 0", "wait 0.2")]
	public void EachControlSchemeSteersTheShip(ControlSettingsButton.Control control, string first, string next)
	{
		Prepare(save => { save.Control = control; save.Help.ingameHelp = true; });
		Run("Mission1", Then(first));
		var commands = new Commands();
		for (int i = 0; i < 20; i++) commands.Execute(next);
		// The message names the scheme and where the ship ended, so a failing case can be told
		// apart.
		Assert.True(ShipX() > 1f, control + " moved the ship to " + ShipX());
	}

	[Fact]
	public void ATouchOnAnInGameButtonDoesNotSteer()
	{
		Prepare(save => { save.Control = ControlSettingsButton.Control.TOUCHABSOLUTE; save.Help.ingameHelp = true; });
		// The touch at 840,96 lands on an in-game button, so absolute steering must ignore it and
		// the ship stays at 0.
		Run("Mission1", Then("touch 0 Began 840 96"));
		var commands = new Commands();
		for (int i = 0; i < 20; i++) commands.Execute("touch 0 Moved 840 96");
		Assert.Equal(0f, ShipX(), 2);
	}

	[Fact]
	public void TheKeyboardSteersAndBanksUpToTheScreensEdge()
	{
		Prepare(save => save.Help.ingameHelp = true);
		Run("Mission1", Then("axis Horizontal 1", "wait 0.3"));
		// Banking right gives the container a small negative angle, which eulerAngles reports
		// wrapped into 0 to 360, so it reads above 300.
		Assert.True(GameObject.Find("CameraContainer(ObjectAnchor)").transform.localEulerAngles.z > 300f);
		new Commands().Execute("wait 3");
		// After three seconds the ship has reached the edge; one more second must not move it.
		float edge = ShipX();
		new Commands().Execute("wait 1");
		Assert.Equal(edge, ShipX());
		// That edge lies beyond nine tenths of the viewport's width.
		Assert.True(Camera.main.WorldToViewportPoint(GameObject.Find("PlayerInput").transform.position).x > 0.9f);
	}

	[Fact]
	public void FiringHeatsTheWeaponsUntilTheyOverheatAndThenCool()
	{
		Prepare(save => save.Help.ingameHelp = true);
		string output = Run("Mission1", Then("click Fire_Button", "wait 0.5", "show"));
		Assert.Contains("sound GATLINGSound", output);
		Assert.Contains("sprite Fire_Icon FireTriggerOn", output);
		Assert.True(GameObject.Find("Pool_GATLING1").GetComponentsInChildren<WeaponEffect>().Length > 0);
		// About five seconds of fire overheat the weapons and switch fire off.
		output = Run(null, "wait 4.5", "show");
		Assert.Contains("sound Overheat", output);
		Assert.Contains("label Overheat_Label \"OVERHEATED\"", output);
		Assert.Contains("sprite Fire_Icon FireTriggerOff", output);
		// Ten seconds later the guns are silent and the heat is back to 0.
		output = Run(null, "wait 10", "show");
		Assert.DoesNotContain("sound GATLINGSound", output);
		Assert.DoesNotContain("OVERHEATED", output);
		Assert.Contains("label HeatBar_Label \"0\"", output);
	}

	[Fact]
	public void ARechargeableModuleActsOnceAndAnnouncesWhenItIsReady()
	{
		Prepare(save => { save.Help.ingameHelp = true; Equip(save, ObjectPoolCS.ModuleType.ADRENALINE, Module.ModuleSlot.RECHARGEABLESLOT1); });
		// Adrenaline halves the time scale while it acts.
		string output = Run("Mission1", Then("axis Horizontal 1", "click Rechargeable_RECHARGEABLESLOT1", "wait 0.5"));
		Assert.Contains("sound ADRENALINESound", output);
		Assert.Equal(0.5f, Time.timeScale);
		// A second click while it recharges plays no sound; within 15 seconds it is ready again
		// and its fill is full.
		output = Run(null, "click Rechargeable_RECHARGEABLESLOT1", "wait 15");
		Assert.DoesNotContain("sound ADRENALINESound", output);
		Assert.Contains("sound Ready", output);
		Assert.Equal(1f, GameObject.Find("Rechargeable_RECHARGEABLESLOT1_Fill").GetComponent<UISprite>().fillAmount);
		Assert.Equal(3, Object.FindObjectOfType<GameController>().lifeMultiplikator);
	}

	[Fact]
	public void TheShieldTakesHitsBeforeTheArmor()
	{
		Prepare(save => { save.Help.ingameHelp = true; Equip(save, ObjectPoolCS.ModuleType.SHIELD, Module.ModuleSlot.SUPPORTSLOT1); });
		// A 12-point impact lands on the shield, which ends at 18 while the armor stays at 100.
		string output = Run("Mission1", Then("send Playerfighter(Clone) ShowImpact 12", "show"));
		Assert.Contains("sound Impact", output);
		Assert.Equal(100f, Object.FindObjectOfType<PlayershipCS>().armor.hitpoints);
		Assert.Equal(18f, Object.FindObjectOfType<Shield>().hitpoints, 0);
	}

	[Fact]
	public void AHitInPlayVibratesWhenVibrationIsOnAndTheArmorBarShowsWhatIsLeft()
	{
		Prepare(save => { save.Help.ingameHelp = true; save.Vibration = true; });
		// Nine seconds into action an enemy hit has landed; the label shows the hitpoints with no
		// decimals.
		string output = Run("Mission1", Then("wait 9", "show"));
		float hitpoints = Object.FindObjectOfType<PlayershipCS>().armor.hitpoints;
		Assert.True(hitpoints < 100f);
		Assert.Contains("vibrate", output);
		Assert.Contains("label ARMOR_Bar_Label \"" + hitpoints.ToString("F0") + "\"", output);
	}

	[Fact]
	public void TheArmorUpgradeRaisesTheArmor()
	{
		Prepare(save => { save.Help.ingameHelp = true; Equip(save, ObjectPoolCS.ModuleType.ARMOR, Module.ModuleSlot.SUPPORTSLOT1); });
		string output = Run("Mission1", Then("axis Horizontal 1", "show"));
		Assert.Contains("label ARMOR_Bar_Label \"150\"", output);
		// Its damage reduction counts for a hit that the whole armor would not survive.
		output = Run(null, "send Playerfighter(Clone) ApplyDamage 150", "show");
		// The 150 hit leaves 15, so 135 was taken, and no life was lost.
		Assert.Contains("label ARMOR_Bar_Label \"15\"", output);
		Assert.Contains("sprite Life3 Life", output);
	}

	[Fact]
	public void TheSupportBotsRepairAndCoolByTheSecond()
	{
		Prepare(save =>
		{
			save.Help.ingameHelp = true;
			Equip(save, ObjectPoolCS.ModuleType.REPAIRBOT, Module.ModuleSlot.RECHARGEABLESLOT1);
			Equip(save, ObjectPoolCS.ModuleType.COOLINGBOT, Module.ModuleSlot.RECHARGEABLESLOT2);
		});
		// Two seconds of fire build heat before fire is switched off, so the cooling bot has heat
		// to lower.
		Run("Mission1", Then("axis Horizontal 1", "click Fire_Button", "wait 2", "click Fire_Button"));
		GUIIGHeatButton fire = Object.FindObjectOfType<GUIIGHeatButton>();
		float heat = fire.HeatPercent;
		Assert.Contains("sound COOLINGBOTSound", Run(null, "click Rechargeable_RECHARGEABLESLOT2", "wait 0.25"));
		// The cooling bot lowers heat by 0.3 per second: 0.3 × 0.25 s gives 0.075 over a quarter
		// second, within 0.02.
		Assert.Equal(heat - 0.3f * 0.25f, fire.HeatPercent, 0.02f);
		Run(null, "send Playerfighter(Clone) ApplyDamage 60", "click Rechargeable_RECHARGEABLESLOT1", "wait 5");
		// 60 damage takes the armor from 100 to 40, and the test counts four seconds at 12 per
		// second inside the five-second wait, giving 88.
		Assert.Equal(40f + 12f * 4f, Object.FindObjectOfType<PlayershipCS>().armor.hitpoints, 0);
	}
}
