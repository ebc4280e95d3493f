/*
 * Checks the first screens. LockLevel 3 hides the first three lock overlays and shows the rest,
 * and Go after PlayLevel shows the loading screen, loads scene 1 with only that level active and
 * spawns the default Hatchback.
 */
using UnityEngine;
using Xunit;

public class StartTests : PlayerTest
{
	[Fact]
	public void LaunchShowsMainMenuWithLockOverlaysOfLockLevel()
	{
		PlayerPrefs.SetInt("LockLevel", 3);
		MenuManager.ismainmenu = true;
		Launch("show");
		Assert.True(Shown("MainMenu"));
		Assert.False(Shown("LevelSelection"));
		var locks = MenuManager.Instance.LockLevels;
		Assert.All(locks[..3], l => Assert.False(l.activeSelf));
		Assert.All(locks[3..], l => Assert.True(l.activeSelf));
	}

	[Fact]
	public void GoAfterPlayLevelLoadsTheLevelWithTheChosenCar()
	{
		Launch("MenuManager.PlayLevel 2", "MenuManager.Go", "wait 0.1");
		Assert.Contains("+ MenuCanvas/LoadingScreen", output.ToString());
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(Shown("Level2"));
		Assert.False(Shown("Level1"));
		Assert.Equal("35", Text("ThreeStarTime"));
		Assert.True(GameObject.FindWithTag("Player").name == "Hatchback(Clone)");
		Assert.True(Shown("Intro"));
	}
}
