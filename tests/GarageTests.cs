/*
 * Drives the garage screen with the player's command strings and checks what it shows, what it
 * saves to PlayerPrefs and how its bars fill over time. Commands run in order on the state the
 * earlier ones left, so each assert depends on the steps before it.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GarageTests : PlayerTest
{
	static float Fill(string name) => GameObject.Find(name).GetComponent<Image>().fillAmount;

	[Fact]
	public void BrowsingWrapsAndFillsTheStatBars()
	{
		// Vehicles are indexed Hatchback 0, Sedan 1 and Jeep 2. Option 2 steps back and option 3
		// steps forward, both wrapping, so from 0 this lands on the Jeep.
		Launch("MenuManager.Play", "GarageScript.carSelectionOptions 2");
		Assert.Equal("Jeep", Text("VehicleName"));
		Assert.Equal("6", Text("Price"));
		Assert.Equal("0", Text("Cash"));
		Assert.True(Shown("Jeep") && Shown("BuyButton"));
		Assert.False(Shown("Hatchback") || Shown("OkButton"));
		Run("wait 0.24");
		// Partway through its fill the Aim bar is expected at 0.8 × 0.26 / 0.5 ≈ 0.416; a second
		// later it rests at 0.8.
		Assert.Equal(0.8f * 0.26f / 0.5f, Fill("Aim"), 3);
		Run("wait 1");
		Assert.Equal(0.75f, Fill("Damage"), 3);
		Assert.Equal(0.8f, Fill("Aim"), 3);
		Assert.Equal(0.75f, Fill("Distance"), 3);
		// Two steps forward from the Jeep go 2 → 0 → 1, the Sedan.
		Run("GarageScript.carSelectionOptions 3", "GarageScript.carSelectionOptions 3");
		Assert.Equal("Sedan", Text("VehicleName"));
		Assert.False(Shown("Jeep") || Shown("Hatchback"));
		Run("GarageScript.carSelectionOptions 2", "GarageScript.buyVehicle");
		Assert.Equal("Hatchback", Text("VehicleName"));
		Assert.True(Shown("OkButton"));
		Assert.False(Shown("BuyButton"));
		// The garage reopens on the Hatchback, not on the Jeep that was shown when it closed.
		Run("GarageScript.carSelectionOptions 2", "GarageScript.Menu", "MenuManager.Play");
		Assert.Equal("Hatchback", Text("VehicleName"));
		Assert.True(Shown("Hatchback") && Shown("OkButton"));
		Assert.False(Shown("Jeep"));
	}

	[Fact]
	public void BuyingNeedsTheFullPrice()
	{
		PlayerPrefs.SetInt("Cash", 5);
		// 5 cash buys the Sedan and leaves 2, so the Sedan costs 3.
		Launch("MenuManager.Play", "GarageScript.carSelectionOptions 3", "GarageScript.buyVehicle");
		Assert.Equal(1, PlayerPrefs.GetInt("Vehicle 1"));
		Assert.Equal(2, PlayerPrefs.GetInt("Cash"));
		Assert.Equal("2", Text("Cash"));
		Run("GarageScript.carSelectionOptions 3", "GarageScript.buyVehicle");
		Assert.Equal(0, PlayerPrefs.GetInt("Vehicle 2"));
		Assert.Equal(2, PlayerPrefs.GetInt("Cash"));
		Assert.Equal("Not enough cash", Text("MessageText"));
		// The message is still up after 6.9 s and gone by 7.1 s.
		Run("wait 6.9");
		Assert.True(Shown("Message"));
		Run("wait 0.2");
		Assert.False(Shown("Message"));
	}

	[Fact]
	public void ChoosingNeedsAnOwnedVehicle()
	{
		Launch("MenuManager.Play", "GarageScript.carSelectionOptions 1");
		Assert.Equal("Buy this vehicle first", Text("MessageText"));
		Assert.False(Shown("LevelSelection"));
		// Marking vehicle 0 as owned in PlayerPrefs is enough for option 1 to choose it.
		PlayerPrefs.SetInt("Vehicle 0", 1);
		Run("GarageScript.carSelectionOptions 1");
		Assert.True(Shown("LevelSelection"));
		Assert.False(Shown("GarageCanvas"));
		Assert.True(MenuManager.islevelSelection);
		Run("MenuManager.Play", "GarageScript.Menu");
		Assert.True(Shown("MainMenu"));
		Assert.False(Shown("GarageCanvas"));
	}
}
