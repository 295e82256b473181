/*
 * Drives the menu's achievement screens with command scripts and reads the printed sprite and
 * label lines back. It checks a fresh save, a partly earned achievement and one that crosses a
 * step. Prepare edits the save before the scene starts. The last test calls the achievement info
 * directly, with output sent to a writer of its own.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class AchievementTests : Play
{
	[Fact]
	public void OnAFreshSaveEveryAchievementIsLockedAndItsTiersDimmed()
	{
		string output = Run("Menu", "wait 2", "click Menu_Achievements", "wait 2", "show", "click Achievement_SHOT", "wait 2", "show");
		// Twelve achievement sprites must show a locked, dimmed first tier when nothing has been
		// earned yet.
		Assert.Equal(12, output.Split('\n').Count(l => l.StartsWith("sprite Achievement_") && l.EndsWith("0LOCKED alpha 0.5")));
		Assert.Contains("label Achievement_Name \"SHOT\"", output);
		Assert.Contains("label Step_ZERO_Counter \"0/5\" alpha 0.5", output);
		Assert.Contains("label Step_TWO_Counter \"0/100\" alpha 0.5", output);
	}

	[Fact]
	public void APartlyEarnedAchievementShowsItsEarnedTiersWithCappedCounters()
	{
		Prepare(save =>
		{
			AchievementXML shot = save.Achievements.Single(a => a.achievement == GUIAchievementInfoCS.Achievement.SHOT);
			shot.Value = 30;
			shot.unlocked[0] = shot.unlocked[1] = true;
		});

		// Opening RAMM and going back first means the SHOT detail shown at the end has to replace
		// another achievement's contents.
		string output = Run("Menu", "wait 2", "click Menu_Achievements", "wait 2", "show", "click Achievement_RAMM", "wait 2", "key Escape", "wait 2",
			"click Achievement_SHOT", "wait 2", "show");
		Assert.Contains("sprite Achievement_SHOT_Unlocked SHOT1\n", output);
		Assert.Contains("sprite Step_ZERO_Unlocked SHOT0\n", output);
		// With a value of 30, the first two steps cap their counters at their targets, 5/5 and
		// 25/25, while the unearned third shows 30/100 dimmed.
		Assert.Contains("label Step_ZERO_Counter \"5/5\"\n", output);
		Assert.Contains("sprite Step_ONE_Unlocked SHOT1\n", output);
		Assert.Contains("label Step_ONE_Counter \"25/25\"\n", output);
		Assert.Contains("sprite Step_TWO_Locked SHOT2LOCKED alpha 0.5", output);
		Assert.Contains("label Step_TWO_Counter \"30/100\" alpha 0.5", output);
	}

	[Fact]
	public void CrossingAStepUnlocksTheTierShowsThePopUpAndTellsThePortal()
	{
		Run("Menu", "wait 2");
		var output = new System.IO.StringWriter();
		// Output is captured only from here on, so the portal line caused by the updates is the
		// writer's first line.
		Engine.Output = output;
		Singleton.GetAchievementInfo().UpdateAchievement(this, new AchievementArgs(GUIAchievementInfoCS.Achievement.SHOT, 4));
		// The two updates add up to 5, which crosses the first step; the value submitted is the
		// total, not the last increment.
		Singleton.GetAchievementInfo().UpdateAchievement(this, new AchievementArgs(GUIAchievementInfoCS.Achievement.SHOT, 1));
		// One frame passes before show, so the pop-up and its sound are in the captured output.
		Commands.Frame();
		Commands.Show();
		Assert.Equal("external kongregate.stats.submit SHOT 5", output.ToString().Split('\n')[0]);
		Assert.Contains("sound Achievement", output.ToString());
		Assert.Contains("sprite AchievementPopUp_Icon SHOT0", output.ToString());
		Assert.Equal(new[] { true, false, false }, Singleton.GetXMLAS().SaveGame.Achievements.Single(a => a.achievement == GUIAchievementInfoCS.Achievement.SHOT).unlocked);
	}
}
