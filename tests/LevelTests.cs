/*
 * Plays levels through command strings and checks the level scene: the level and car that load,
 * the intro and control choice, the clock, clearing, stars and cash, unlocking, the rating prompt,
 * game over, and the ring, pickup and drop-off triggers. Most tests start through
 * PlayerTest.Level, which skips the intro and picks button controls. They then fake trigger
 * contact with "enter" and "exit" and let time pass with "wait". Static fields such as
 * GameController.levelCount keep their values across the reloads within one test, and the rating
 * test relies on that.
 */
using UnityEngine;
using Xunit;

public class LevelTests : PlayerTest
{
	static Vector3 Position(string name) => GameObject.Find(name).transform.position;

	[Fact]
	public void LevelStartsWithTheChosenCarIntroAndControls()
	{
		Launch("MenuManager.PlayLevel 3");
		// Set after PlayLevel but before Go, so the level spawns vehicle 2, the Jeep, at
		// SpawnPoint.
		GarageScript.vehicleCounter = 2;
		Run("MenuManager.Go", "wait 0.1");
		Assert.True(Shown("Level3"));
		Assert.Equal("40", Text("ThreeStarTime"));
		Assert.Equal("80", Text("TwoStarTime"));
		Assert.Equal(Position("SpawnPoint"), Position("Jeep(Clone)"));
		// With the 0.1 s load wait, the intro is still up at 11.9 s and gone at 12.1 s, after
		// which the control choice appears.
		Run("wait 11.8");
		Assert.True(Shown("Intro"));
		Run("wait 0.2");
		Assert.False(Shown("Intro"));
		Assert.True(Shown("ControlChoice"));
		// Control choice 1 is the steering wheel, 2 the accelerometer and 0 neither; each choice
		// clears the other flag.
		Run("GameController.selectControls 1");
		Assert.True(Shown("Steering") && Shown("Pedals"));
		Assert.False(Shown("ControlChoice"));
		Assert.True(RCC_Settings.Instance.useSteeringWheelForSteering);
		Assert.False(RCC_Settings.Instance.useAccelerometerForSteering);
		Run("GameController.selectControls 2");
		Assert.True(RCC_Settings.Instance.useAccelerometerForSteering);
		Assert.False(RCC_Settings.Instance.useSteeringWheelForSteering);
		Run("GameController.selectControls 0");
		Assert.False(RCC_Settings.Instance.useAccelerometerForSteering || RCC_Settings.Instance.useSteeringWheelForSteering);
		// 125 s reads as 02:05, that is 2 × 60 + 5.
		Controller.presentLevelTimer = 125;
		Run("wait 1");
		Assert.Equal("02:05", Text("Clock"));
	}

	[Fact]
	public void PauseStopsTheClock()
	{
		// Two seconds run and then three pass while paused, so the clock holds at 00:02, and one
		// second after Resume it reads 00:03.
		Level(1, "wait 2", "GameController.Pause", "wait 3");
		Assert.True(Shown("PausePanel"));
		Assert.Equal("00:02", Text("Clock"));
		Run("GameController.Resume", "wait 1");
		Assert.False(Shown("PausePanel"));
		Assert.Equal("00:03", Text("Clock"));
	}

	[Fact]
	public void EndPointClearsAndFreezesTheCar()
	{
		// Entering EndPoint clears the level at once. The particles last under a second, and the
		// car stays free at 1 s but is fully frozen by 1.5 s.
		Level(1, "enter EndPoint");
		Assert.True(GameController.islevelCleared);
		Assert.True(Shown("Particles"));
		Run("wait 1");
		Assert.False(Shown("Particles"));
		var car = GameObject.FindWithTag("Player").GetComponent<Rigidbody>();
		Assert.Equal(RigidbodyConstraints.None, car.constraints);
		Run("wait 0.5");
		Assert.Equal(RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ, car.constraints);
		Run("wait 3");
		Assert.True(Shown("LevelClearedDialog"));
	}

	[Theory]
	[InlineData(0, 3)]
	[InlineData(40, 2)]
	[InlineData(70, 1)]
	public void ClearEarnsStarsAndCashByTime(int seconds, int stars)
	{
		// On level 1 a timer of 0 gives 3 stars, 40 gives 2 and 70 gives 1. The cash earned equals
		// the stars, and Star n shows exactly when n ≤ stars.
		Level(1);
		Controller.presentLevelTimer = seconds;
		Run("enter EndPoint", "wait 5");
		Assert.Equal(stars, PlayerPrefs.GetInt("Cash"));
		for (int n = 1; n <= 3; n++)
			Assert.Equal(n <= stars, Shown("Star" + n));
	}

	[Fact]
	public void OnlyTheFirstClearOfALevelUnlocks()
	{
		// From a fresh start, clearing level 2 raises LockLevel to 2. Once LockLevel is 5,
		// clearing level 2 again or level 12 leaves it at 5.
		Level(2, "enter EndPoint", "wait 3");
		Assert.Equal(2, PlayerPrefs.GetInt("LockLevel"));
		PlayerPrefs.SetInt("LockLevel", 5);
		Level(2, "enter EndPoint", "wait 3");
		Assert.Equal(5, PlayerPrefs.GetInt("LockLevel"));
		Level(12, "enter EndPoint", "wait 3");
		Assert.Equal(5, PlayerPrefs.GetInt("LockLevel"));
	}

	[Fact]
	public void EverySecondClearAsksForARatingUntilRated()
	{
		// Clears alternate: the first shows the cleared dialog and the second the rate prompt,
		// whose NOtNow leads back to the dialog. The fourth clear prompts again, and RateUs opens
		// a store link and saves isttime.
		Level(1, "enter EndPoint", "wait 3");
		Assert.True(Shown("LevelClearedDialog"));
		Assert.False(Shown("RatePrompt"));
		Level(1, "enter EndPoint", "wait 3");
		Assert.True(Shown("RatePrompt"));
		Assert.False(Shown("LevelClearedDialog"));
		Run("GameController.NOtNow");
		Assert.True(Shown("LevelClearedDialog"));
		Level(1, "enter EndPoint", "wait 3", "GameController.next");
		Level(1, "enter EndPoint", "wait 3", "GameController.RateUs");
		Assert.True(Shown("LevelClearedDialog"));
		Assert.Contains("open https://play.google.com", output.ToString());
		Assert.True(PlayerPrefs.HasKey("isttime"));
		// levelCount 1 makes the next clear one that would prompt, so only the saved isttime keeps
		// the prompt away.
		GameController.levelCount = 1;
		Level(1, "enter EndPoint", "wait 3");
		Assert.True(Shown("LevelClearedDialog"));
		Assert.False(Shown("RatePrompt"));
	}

	[Fact]
	public void ObstacleEndsTheGame()
	{
		// Within 2 s the game-over dialog replaces gameplay, the clock stops and the RCC camera is
		// disabled.
		Level(1, "enter Obstacle", "wait 2");
		Assert.True(Shown("GameOverDialog"));
		Assert.False(Shown("GamePlay"));
		var clock = Text("Clock");
		Run("wait 3");
		Assert.Equal(clock, Text("Clock"));
		Assert.False(GameObject.Find("MainCamera").GetComponent<RCC_Camera>().enabled);
	}

	[Fact]
	public void AfterALevelEachButtonLeadsOn()
	{
		// Restart reloads level 4 with its intro, next goes to level selection, Menu goes to the
		// main menu and Garage goes to the garage.
		Level(4, "enter Obstacle", "wait 2", "GameController.restart", "wait 0.1");
		Assert.True(Shown("Level4") && Shown("Intro"));
		Run("GameController.next", "wait 0.1");
		Assert.True(Shown("LevelSelection"));
		Run("MenuManager.PlayLevel 4", "MenuManager.Go", "GameController.Menu", "wait 0.1");
		Assert.True(Shown("MainMenu"));
		Assert.False(Shown("LevelSelection"));
		Run("MenuManager.PlayLevel 4", "MenuManager.Go", "GameController.Garage", "wait 0.1");
		Assert.True(Shown("GarageCanvas"));
		Run("GarageScript.Menu", "MenuManager.PlayLevel 4", "MenuManager.Go", "GameController.Menu", "wait 0.1");
		Assert.True(Shown("MainMenu"));
		Assert.False(Shown("GarageCanvas"));
	}

	[Fact]
	public void RingsMoveTheCheckpointAndWrap()
	{
		// A ring plays the Ring sound and hides itself. A frame later the marker moves to the next
		// checkpoint, and after the third ring it wraps to cp1.
		Level(1, "enter Ring1");
		Assert.Contains("sound: Ring", output.ToString());
		Assert.False(Shown("Ring1"));
		Run("wait 0.1");
		Assert.Equal(Position("cp2"), Position("Marker"));
		Run("enter Ring2", "enter Ring3", "wait 0.1");
		Assert.Equal(Position("cp1"), Position("Marker"));
	}

	[Fact]
	public void PickupBoardsThePassengerAndOpensTheDropOff()
	{
		// Two seconds at rest half-fill the pickup bar. At speed 1.5 the timer holds at 2, and
		// leaving the zone resets it to 0 and hides the parking image.
		Level(1, "enter PickupZone", "wait 2");
		var zone = GameObject.Find("PickupZone").GetComponent<ParkingScirpt>();
		Assert.Equal(0.5f, GameObject.Find("PickupFill").GetComponent<UnityEngine.UI.Image>().fillAmount, 1);
		Run("speed 1.5", "wait 3");
		Assert.Equal(2f, zone.timer, 1);
		Run("exit PickupZone");
		Assert.Equal(0f, zone.timer);
		Assert.False(Shown("ParkingImage"));
		// After 4.1 s at rest the main camera sits at ParkingCam and gameplay is hidden. At 8.1 s
		// the passenger and drop-off are hidden, and at 9.1 s gameplay and the drop-off return
		// with the marker at cp2.
		Run("speed 1", "enter PickupZone", "wait 4.1");
		Assert.Equal(Position("ParkingCam"), Position("MainCamera"));
		Assert.False(Shown("GamePlay"));
		Run("wait 4");
		Assert.False(Shown("Passenger"));
		Assert.False(Shown("DropOffZone"));
		Run("wait 1");
		Assert.True(Shown("GamePlay") && Shown("DropOffZone"));
		Assert.Equal(Position("cp2"), Position("Marker"));
	}

	[Fact]
	public void DropOffSpawnsTheGirlAndClears()
	{
		// The girl spawns within 0.2 of girlPoint. The level clears 2 s later, by which time she
		// has moved more than 1.5 along z.
		Level(1, "enter PickupZone", "wait 9.5", "enter DropOffZone", "wait 4.1");
		Assert.InRange(Vector3.Distance(Position("girlPoint"), Position("Girl(Clone)")), 0, 0.2f);
		Assert.False(GameController.islevelCleared);
		Run("wait 2");
		Assert.True(GameController.islevelCleared);
		Assert.True(Position("Girl(Clone)").z > Position("girlPoint").z + 1.5f);
	}

	[Fact]
	public void ParkingZoneClearsAtFourSeconds()
	{
		// Clears between 3.9 s and 4.1 s in the zone, and exactly one output line equal to
		// LevelComplete appears over the next 6 s.
		Level(1, "enter ParkingZone", "wait 3.9");
		Assert.False(GameController.islevelCleared);
		Run("wait 0.2");
		Assert.True(GameController.islevelCleared);
		Run("wait 6");
		Assert.Single(output.ToString().Split('\n'), "LevelComplete");
	}

	[Fact]
	public void VisitorsIdleAndTurnWhileTheCarParks()
	{
		Level(1, "wait 2");
		// show lists each animated object with its animator parameters in brackets. Visitors idle
		// on one numbered Idle parameter and switch to Bool once the car has parked.
		Assert.Matches(@"Visitor \[Idle\d\]", Lines());
		Run("enter ParkingZone", "wait 6");
		Assert.Contains("Visitor [Bool]", Lines());
		var passenger = GameObject.Find("Passenger").GetComponent<Movement>();
		// A hundred random calls are expected to have touched all three idle parameters.
		for (int i = 0; i < 100; i++)
			passenger.RandomlyAnimation();
		Assert.Contains("Passenger [Idle1 Idle2 Idle3]", Lines());
	}

	[Fact]
	public void TeleportGateHidesTheTeleporterAndArrowFacesTheEnd()
	{
		Level(1, "enter TeleportGate");
		Assert.False(Shown("Teleporter"));
		var arrow = GameObject.Find("Arrow").transform;
		var toEnd = Position("EndMarker") - arrow.position;
		// The arrow's forward must match the unit vector toward EndMarker within 0.001.
		Assert.Equal(0, Vector3.Distance(arrow.forward, toEnd * (1 / toEnd.magnitude)), 3);
	}

	string Lines()
	{
		// Clearing the buffer first leaves only the show listing in the returned text.
		output.GetStringBuilder().Clear();
		Run("show");
		return output.ToString();
	}
}
