/*
 * Runs each splash scene through twelve waits, then checks the printed output for the menu scene,
 * its music, MENU state and title.
 */
using Xunit;

public class StartTests : Play
{
	[Theory]
	[InlineData("Splash")]
	[InlineData("StudioSplash")]
	public void ASplashLeadsToTheMenuScreen(string splash)
	{
		string output = Run(splash, "wait 12", "show");
		Assert.Contains("scene Menu 11", output);
		Assert.Contains("music IntroMusic", output);
		Assert.Contains("state MENU", output);
		Assert.Contains("label Menu_Title \"MAIN MENU\"", output);
	}
}
