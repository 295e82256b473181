/*
 * Checks the bay screens: dragging modules between the list and the ship's slots, and buying,
 * refunding and resetting skills with upgrade points. Each test shapes the save, runs a command
 * script in the menu, then reads the saved ModuleXML entries, the ship's fitted modules and the
 * XML kept in PlayerPrefs. A change is therefore checked both in play and as persisted.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BayTests : Play
{
	/// <summary>A save with upgrade points, both bay helps seen and more modules available.</summary>
	static void Prepare(int points, params ObjectPoolCS.ModuleType[] available)
	{
		// Both help flags are set because a bay screen whose help is unseen refuses taps, as
		// ABayScreenTakesNoTapsUntilItsHelpIsDismissed shows.
		Prepare(save =>
		{
			save.UpgradePoints = points;
			save.Help.bay1Help = save.Help.bay2Help = true;
			foreach (ModuleXML m in save.Modules.Where(m => available.Contains(m.ModuleType))) m.IsAvailable = true;
		});
	}

	static ModuleXML Saved(ObjectPoolCS.ModuleType type)
	{
		// Single throws if the save holds no entry, or more than one, for the type.
		return Object.FindObjectOfType<XMLAS>().SaveGame.Modules.Single(m => m.ModuleType == type);
	}

	static string Modules()
	{
		// Sorting the type:slot pairs makes the string independent of the order in which the ship
		// keeps its modules.
		return string.Join(",", Object.FindObjectOfType<PlayershipCS>().Modules.Select(m => m.ModuleType + ":" + m.moduleSlot).OrderBy(s => s));
	}

	[Fact]
	public void DraggingAModuleIntoASlotOfItsCategoryEquipsItAndSwapsTheOldOneOut()
	{
		Prepare(0, ObjectPoolCS.ModuleType.PLASMA, ObjectPoolCS.ModuleType.ADRENALINE);
		// PLASMA takes the gatling's slot. ADRENALINE is then dropped on a weapon slot of the
		// wrong category and finally onto the list, so it must end with no slot.
		string output = Run("Menu", "wait 2", "click Menu_Bay", "wait 2", "drag 0PLASMA Slot_WEAPONSLOT1", "wait 1",
			"drag 1ADRENALINE Slot_WEAPONSLOT2", "wait 1", "drag 1ADRENALINE Module_List", "wait 1");
		Assert.Equal(Module.ModuleSlot.WEAPONSLOT1, Saved(ObjectPoolCS.ModuleType.PLASMA).ModuleSlot);
		Assert.Equal(Module.ModuleSlot.NONE, Saved(ObjectPoolCS.ModuleType.GATLING).ModuleSlot);
		Assert.Equal(Module.ModuleSlot.NONE, Saved(ObjectPoolCS.ModuleType.ADRENALINE).ModuleSlot);
		Assert.Equal("Module_List", GameObject.Find("0GATLING").transform.parent.name);
		Assert.Equal("PLASMA:WEAPONSLOT1", Modules());
		// Carriage returns are stripped so the check on the saved XML does not depend on line
		// endings.
		Assert.Contains("<ModuleType>PLASMA</ModuleType>\n      <ModuleSlot>WEAPONSLOT1</ModuleSlot>", PlayerPrefs.GetString("xml").Replace("\r", ""));
	}

	[Fact]
	public void ADropOnAModuleOfAnotherCategoryOrOnAButtonSendsTheModuleBackToItsList()
	{
		Prepare(save =>
		{
			save.Help.bay1Help = true;
			Equip(save, ObjectPoolCS.ModuleType.PLASMA, Module.ModuleSlot.NONE);
			Equip(save, ObjectPoolCS.ModuleType.ADRENALINE, Module.ModuleSlot.RECHARGEABLESLOT1);
		});
		// GATLING is dropped on a module of another category, and PLASMA is placed and then
		// dropped on a button; both must return to the list with no slot.
		Run("Menu", "wait 2", "click Menu_Bay", "wait 2", "drag 0GATLING 1ADRENALINE", "wait 1",
			"drag 0PLASMA Slot_WEAPONSLOT1", "wait 1", "drag 0PLASMA Bay1_Preview", "wait 1");
		foreach (ObjectPoolCS.ModuleType type in new[] { ObjectPoolCS.ModuleType.GATLING, ObjectPoolCS.ModuleType.PLASMA })
		{
			Assert.Equal(Module.ModuleSlot.NONE, Saved(type).ModuleSlot);
			Assert.Equal("Module_List", GameObject.Find("0" + type).transform.parent.name);
		}
		Assert.Equal("ADRENALINE:RECHARGEABLESLOT1", Modules());
	}

	[Fact]
	public void BuyingSkillsSpendsPointsAndRefundingOneRefundsEveryLaterSkill()
	{
		Prepare(9);
		string output = Run("Menu", "wait 2", "click Menu_Bay", "wait 2", "click Bay1_Upgrades", "wait 2",
			"click Skill_SKILL2", "click Skill_SKILL1", "click Skill_SKILL2", "click Skill_SKILL3", "show");
		Assert.Contains("refused Skill_SKILL2: collider off", output);
		Assert.Contains("refused Skill_SKILL3: collider off", output);
		Assert.Contains("label Upgrade_Points \"3/90\"", output);
		Assert.Contains("sprite Skill_SKILL2_Icon GATLING_Skill1\n", output);
		Assert.Equal(new[] { Module.ModuleSkill.SKILL0, Module.ModuleSkill.SKILL1, Module.ModuleSkill.SKILL2 }, Saved(ObjectPoolCS.ModuleType.GATLING).ModuleSkills);
		Assert.Equal("GATLING1_A(Clone)", string.Join(",", Object.FindObjectOfType<Gatling>().transform.Cast<Transform>().Select(t => t.name)));

		// A fresh menu run starts from the save the first run left, so refunding SKILL1 gives back
		// all 9 points and takes SKILL2 with it.
		output = Run("Menu", "wait 2", "click Menu_Bay", "wait 2", "click Bay1_Upgrades", "wait 2", "click Skill_SKILL1", "show");
		Assert.Contains("label Upgrade_Points \"9/90\"", output);
		Assert.Equal(new[] { Module.ModuleSkill.SKILL0 }, Saved(ObjectPoolCS.ModuleType.GATLING).ModuleSkills);
	}

	[Fact]
	public void ResetAllRefundsEveryBoughtSkill()
	{
		Prepare(12, ObjectPoolCS.ModuleType.SHIELD);
		Run("Menu", "wait 2", "click Menu_Bay", "wait 2", "click Bay1_Upgrades", "wait 2", "click Skill_SKILL1",
			"click 2SHIELD", "wait 1", "click Skill_SKILL1");
		Assert.Equal(6, Object.FindObjectOfType<XMLAS>().SaveGame.UpgradePoints);
		// The reset is clicked outside Run and the menu is then loaded again, so the points read
		// afterwards come from the save as the reset left it.
		new Commands().Execute("click Bay2_ResetAll");
		Run("Menu", "wait 1");
		Assert.Equal(12, Object.FindObjectOfType<XMLAS>().SaveGame.UpgradePoints);
		Assert.Equal(new[] { Module.ModuleSkill.SKILL0 }, Saved(ObjectPoolCS.ModuleType.GATLING).ModuleSkills);
		Assert.Equal(new[] { Module.ModuleSkill.SKILL0 }, Saved(ObjectPoolCS.ModuleType.SHIELD).ModuleSkills);
	}

	[Fact]
	public void ABayScreenTakesNoTapsUntilItsHelpIsDismissed()
	{
		Prepare(save => { save.UpgradePoints = 9; Equip(save, ObjectPoolCS.ModuleType.SHIELD, Module.ModuleSlot.SUPPORTSLOT1); });
		// Each tap made before its help is dismissed must be refused; the same drag and clicks are
		// repeated afterwards and go through.
		string output = Run("Menu", "wait 2", "click Menu_Bay", "wait 2", "drag 0GATLING Slot_WEAPONSLOT2", "click Bay1_Preview",
			"click Bay1_Help", "click Bay1_Preview", "drag 0GATLING Slot_WEAPONSLOT2", "wait 1",
			"click Bay1_Upgrades", "wait 2", "click Skill_SKILL1", "click Bay2_Help", "click Skill_SKILL1");
		Assert.Contains("refused 0GATLING: collider off", output);
		Assert.Contains("refused Bay1_Preview: collider off", output);
		Assert.Contains("refused Skill_SKILL1: collider off", output);
		// The preview plays the sounds of the fitted modules one after the other, gatling then
		// shield.
		Assert.Contains("sound GATLINGSound\nsound SHIELDSound", output);
		Assert.Equal(Module.ModuleSlot.WEAPONSLOT2, Saved(ObjectPoolCS.ModuleType.GATLING).ModuleSlot);
		Assert.Equal(new[] { Module.ModuleSkill.SKILL0, Module.ModuleSkill.SKILL1 }, Saved(ObjectPoolCS.ModuleType.GATLING).ModuleSkills);
		// The dismissed help is kept in the saved XML, so it will not show again.
		Assert.Contains("<bay1Help>true</bay1Help>", PlayerPrefs.GetString("xml"));
	}

	[Fact]
	public void AfterTheHelpASkillBeyondThePointsTakesNoTap()
	{
		string output = Run("Menu", "wait 2", "click Menu_Bay", "wait 2", "click Bay1_Help", "click Bay1_Upgrades", "wait 2",
			"click Bay2_Help", "click Skill_SKILL1");
		Assert.Contains("refused Skill_SKILL1: collider off", output);
		Assert.Equal(0, Object.FindObjectOfType<XMLAS>().SaveGame.UpgradePoints);
	}
}
