/*
 * Checks the menu scene through command strings: the stored sound and music settings, the start
 * panel picked by static flags, the spinning menu camera, the level description, the garage
 * button, the quit dialog and the store buttons. Several tests launch more than once, and
 * PlayerPrefs and the static flags carry over between those launches.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : PlayerTest
{
	[Fact]
	public void FirstLaunchStoresSettingsOnAndALaterLaunchShowsThemOff()
	{
		// A first launch stores Sound and Music as 0, which means on. 1 means off, as the second
		// launch shows with its Off buttons and disabled audio sources.
		Launch();
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		Assert.Equal(0, PlayerPrefs.GetInt("Music"));
		PlayerPrefs.SetInt("Sound", 1);
		PlayerPrefs.SetInt("Music", 1);
		Launch("MenuManager.Option");
		Assert.True(Shown("SoundOff") && Shown("MusicOff"));
		Assert.False(Shown("SoundOn") || Shown("MusicOn"));
		Assert.False(MenuManager.Instance.musicSource.enabled);
		Assert.False(MenuManager.Instance.buttonsource.enabled);
	}

	[Fact]
	public void StartPanelFollowsTheFlags()
	{
		MenuManager.islevelSelection = true;
		Launch();
		Assert.True(Shown("LevelSelection"));
		MenuManager.islevelSelection = false;
		MenuManager.isGarageSelection = true;
		// The launch that uses isGarageSelection resets it, so the next launch with ismainmenu set
		// shows the main menu.
		Launch();
		Assert.True(Shown("GarageCanvas"));
		Assert.False(Shown("MainMenu"));
		Assert.False(MenuManager.isGarageSelection);
		MenuManager.ismainmenu = true;
		Launch();
		Assert.True(Shown("MainMenu"));
		Assert.False(Shown("GarageCanvas"));
	}

	[Fact]
	public void MenuCameraSpins()
	{
		Launch();
		var before = GameObject.Find("MenuCamera").transform.forward;
		Run("wait 1");
		var after = GameObject.Find("MenuCamera").transform.forward;
		// Takes the acos of the xz dot product of the two forward vectors, in degrees; one second
		// is expected to turn the camera about 20°.
		Assert.InRange(System.MathF.Acos(before.x * after.x + before.z * after.z) * 180 / System.MathF.PI, 19.9f, 20.1f);
	}

	[Fact]
	public void SettingsSwitchSoundAndMusic()
	{
		// Sound off stores 1 and pauses the AudioListener. While it is off, switching music prints
		// no button sound; switching both back prints ButtonPress again.
		Launch("MenuManager.Option", "MenuManager.switchSoundStatus");
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.True(Shown("SoundOff"));
		Assert.True(AudioListener.pause);
		output.GetStringBuilder().Clear();
		Run("MenuManager.switchMusicStatus");
		Assert.DoesNotContain("sound:", output.ToString());
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));
		Assert.True(Shown("MusicOff"));
		Assert.False(MenuManager.Instance.musicSource.enabled);
		Run("MenuManager.switchSoundStatus", "MenuManager.switchMusicStatus");
		Assert.Equal(0, PlayerPrefs.GetInt("Sound") + PlayerPrefs.GetInt("Music"));
		Assert.True(Shown("SoundOn") && Shown("MusicOn"));
		Assert.Contains("sound: ButtonPress", output.ToString());
		Run("MenuManager.BackSetting");
		Assert.True(Shown("MainMenu"));
		Assert.False(Shown("Settings"));
	}

	[Fact]
	public void LevelDescriptionShowsStarTimesAndCash()
	{
		PlayerPrefs.SetInt("Cash", 7);
		// PlayLevel saves the level number in LevelLoad and fills the description with level 12's
		// times and the saved cash.
		Launch("MenuManager.PlayLevel 12");
		Assert.Equal(12, PlayerPrefs.GetInt("LevelLoad"));
		Assert.Equal("85", Text("ThreeStarTime"));
		Assert.Equal("170", Text("TwoStarTime"));
		Assert.Equal("7", Text("TotalCash"));
		Run("MenuManager.BackDiscription");
		Assert.True(Shown("MainMenu"));
		Assert.False(Shown("LevelDescription"));
		Run("MenuManager.Play", "GarageScript.buyVehicle", "GarageScript.carSelectionOptions 1", "MenuManager.BackLevel");
		Assert.True(Shown("MainMenu"));
		Assert.False(Shown("LevelSelection"));
	}

	[Fact]
	public void GarageButtonLoadsTheLevel()
	{
		// The garage button loads scene 1, the same scene Go loads for levels.
		Launch("MenuManager.Garage");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void EscapeOpensTheQuitDialog()
	{
		// No returns to the main menu; Yes prints quit and sets SceneManager.quit.
		Launch("key Escape");
		Assert.True(Shown("QuitDialog"));
		Run("MenuManager.No");
		Assert.True(Shown("MainMenu"));
		Assert.False(Shown("QuitDialog"));
		Run("key Escape", "MenuManager.Yes");
		Assert.Contains("quit", output.ToString());
		Assert.True(SceneManager.quit);
	}

	[Fact]
	public void StoreLinksOpen()
	{
		// Each store button prints an open line in button order, and Rateus also saves isttime.
		Launch("MenuManager.Rateus", "MenuManager.Game1", "MenuManager.Game2", "MenuManager.Game3");
		Assert.True(PlayerPrefs.HasKey("isttime"));
		Assert.Matches("open .*carsafari.*\nopen .*truck.simulation.*\nopen .*spider.*\nopen .*cargosim", output.ToString().Replace("\r", ""));
	}
}
