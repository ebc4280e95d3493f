// The game's two scenes, built as the engine's scene files would hold them: plain objects (no
// art) with the game's scripts, every field that a script reads wired, and every name and tag
// that a script finds by present. Scene 0 is the menu and garage, scene 1 the level.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Menu and Level are the builders that SceneManager.LoadScene runs by build index. They run with
/// SceneManager.loading set, so no AddComponent or SetActive call here sends Awake; LoadScene wakes
/// the active objects afterwards, and objects built inactive sleep until something activates them.
/// Every object is in the scene from its constructor on, except the cars and the girl, which are
/// turned into prefabs for Instantiate to copy.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Three car names, in order; the garage's vehicles, names and prices and the level's car
	/// prefabs all follow this order, so index i is the same car in both scenes.
	/// </summary>
	static readonly string[] vehicles = { "Hatchback", "Sedan", "Jeep" };

	/// <summary>
	/// x and z are world coordinates even for a child: the position is set before the parent, and
	/// setting a parent does not move the object, so a ring given its checkpoint's x and z sits
	/// exactly on it. y is always 0.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged", float x = 0, float z = 0)
	{
		var o = new GameObject(name) { tag = tag };
		o.transform.position = new Vector3(x, 0, z);
		o.transform.parent = parent?.transform;
		o.SetActive(active);
		return o;
	}

	static T Add<T>(string name, GameObject parent) where T : Component, new()
	{
		return Obj(name, parent).AddComponent<T>();
	}

	static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}

	public static void Menu()
	{
		var camera = Obj("MenuCamera", tag: "MainCamera", z: -10);
		var rotate = camera.AddComponent<RotationCamera>();
		rotate.speed = 20;
		var move = camera.AddComponent<ChangeCameraPos>();
		move.maincamera = camera;
		move.campos = Obj("GarageCameraPoint", x: 5, z: -5).transform;
		var audio = Obj("Audio");
		var canvas = Obj("MenuCanvas");
		var m = Obj("MenuManager").AddComponent<MenuManager>();
		m.Environment = Obj("Environment");
		m.GarageEnvo = Obj("GarageEnvironment", active: false);
		m.MenuCanvas = canvas;
		m.Mainmenu = Obj("MainMenu", canvas);
		m.settingPanel = Obj("Settings", canvas, false);
		m.soundOnOff = new[] { Obj("SoundOn", m.settingPanel), Obj("SoundOff", m.settingPanel, false) };
		m.musicOnOff = new[] { Obj("MusicOn", m.settingPanel), Obj("MusicOff", m.settingPanel, false) };
		m.LevelSelection = Obj("LevelSelection", canvas, false);
		// Range(2, 11) counts eleven numbers, so the locks are Lock2 to Lock12 and level 1 has
		// none.
		m.LockLevels = Enumerable.Range(2, 11).Select(n => Obj("Lock" + n, m.LevelSelection)).ToArray();
		m.discriptionPanel = Obj("LevelDescription", canvas, false);
		m.ThreeStartxt = Add<Text>("ThreeStarTime", m.discriptionPanel);
		m.TwoStartxt = Add<Text>("TwoStarTime", m.discriptionPanel);
		m.TotalStarstxt = Add<Text>("TotalCash", m.discriptionPanel);
		// Three-star limits by level: 25 + 5n is 30 for level 1, up to 85 for level 12.
		m.threeStartime = Enumerable.Range(1, 12).Select(n => 25 + 5 * n).ToArray();
		// Two-star limits are double those: 50 + 10n is 60 for level 1, up to 170 for level 12.
		m.TwoStarsTime = Enumerable.Range(1, 12).Select(n => 50 + 10 * n).ToArray();
		m.QuitDialodge = Obj("QuitDialog", canvas, false);
		m.loadingScreen = Obj("LoadingScreen", canvas);
		m.bgMusic = Clip("MenuMusic");
		m.ButtonPress = Clip("ButtonPress");
		m.musicSource = audio.AddComponent<AudioSource>();
		m.musicSource.clip = m.bgMusic;
		m.buttonsource = audio.AddComponent<AudioSource>();
		m.camerarotate_Script = rotate;
		m.Cameramove_Script = move;

		// Built inactive, so the load's wake skips its GarageScript, which gets Awake only when
		// the canvas is activated after loading.
		m.GarageCanvas = Obj("GarageCanvas", active: false);
		var g = m.GarageCanvas.AddComponent<GarageScript>();
		g.MenuCanvas = canvas;
		g.GarageCanvas = m.GarageCanvas;
		g.garageEnvo = m.GarageEnvo;
		g.GameEnvo = m.Environment;
		g.MainMenu = m.Mainmenu;
		g.LevelSelection = m.LevelSelection;
		g.cameraRotateScript = rotate;
		g.Camera_MoveScript = move;
		// These sit under the inactive GarageEnvironment, so GameObject.Find misses them until
		// that environment is shown.
		g.vehicles = vehicles.Select(v => Obj(v, m.GarageEnvo)).ToArray();
		g.vehicleNames = vehicles;
		g.vehiclePrices = new[] { "0", "3", "6" };
		g.vehicleNameText = Add<Text>("VehicleName", g.GarageCanvas);
		g.vehiclePricePlaceHolder = Add<Text>("Price", g.GarageCanvas);
		g.cashPlaceHolder = Add<Text>("Cash", g.GarageCanvas);
		g.Damageimage = Add<Image>("Damage", g.GarageCanvas);
		g.Aimimage = Add<Image>("Aim", g.GarageCanvas);
		g.Distanceimage = Add<Image>("Distance", g.GarageCanvas);
		g.buyButton = Obj("BuyButton", g.GarageCanvas);
		g.OkButton = Obj("OkButton", g.GarageCanvas);
		g.displayMessageText = Obj("Message", g.GarageCanvas, false);
		Add<Text>("MessageText", g.displayMessageText);
		g.lessCashMessage = "Not enough cash";
		g.selectVehicleMessage = "Buy this vehicle first";
		g.ButtonPress = m.ButtonPress;
		g.musicSource = m.musicSource;
		g.buttonsource = m.buttonsource;
	}

	public static void Level()
	{
		Obj("SpawnPoint", tag: "Instantiation_Point");
		var hud = Obj("Canvas");
		var o = Obj("GameController");
		var c = o.AddComponent<GameController>();
		var l = o.AddComponent<Level_Manager>();
		var levels = Obj("Levels");
		l.Levels = Enumerable.Range(1, 12).Select(n => Obj("Level" + n, levels, false)).ToArray();
		l.ThreeStartxt = Add<Text>("ThreeStarTime", hud);
		l.TwoStartxt = Add<Text>("TwoStarTime", hud);
		c.gameTime = Add<Text>("Clock", hud);
		c.CutScenePanel = Obj("Intro", hud);
		c.objectiveElements = new[] { Obj("Objective", c.CutScenePanel) };
		c.controlDialogue = Obj("ControlChoice", hud, false);
		c.Game_Play = Obj("GamePlay", hud);
		c.controls = new[] { Obj("Steering", c.Game_Play, false), Obj("Pedals", c.Game_Play, false) };
		c.PausePanel = Obj("PausePanel", hud);
		c.Game_overDialodge = Obj("GameOverDialog", hud);
		c.Level_ClearedDialodge = Obj("LevelClearedDialog", hud);
		c.levelClearTime = Add<Text>("ClearTime", c.Level_ClearedDialodge);
		c.stars = Enumerable.Range(1, 3).Select(n => Obj("Star" + n, c.Level_ClearedDialodge, false)).ToArray();
		c.Rateus_Panel = Obj("RatePrompt", hud);
		c.loadingBG = Obj("Loading", hud);
		c.parkingimage = Obj("ParkingImage", hud);
		c.Arrows = Obj("Arrows");
		Add<lookAt>("Arrow", c.Arrows);
		c.Parking_plane = Obj("ParkingPlane", x: 40);
		// Car turns each car into a prefab, so the level loads with no object tagged Player; until
		// one is instantiated, SceneManager's trigger step does nothing.
		c.Cars = vehicles.Select(Car).ToArray();
		c.bgMusic = o.AddComponent<AudioSource>();
		c.bgMusic.clip = Clip("LevelMusic");
		c.buttonsource = o.AddComponent<AudioSource>();
		c.ButtonPress = Clip("ButtonPress");
		c.winningSound = Clip("Winning");
		c.FailedClip = Clip("Failed");
		c.StarSound = Clip("Star");

		var marker = Obj("Marker").AddComponent<TriggerPoint>();
		marker.cpoints = new GameObject[3];
		var ringSound = Clip("Ring");
		// cp1 is at (0, 0, 20), cp2 at (20, 0, 20) and cp3 at (20, 0, 40).
		float[] cpx = { 0, 20, 20 }, cpz = { 20, 20, 40 };
		for (int i = 0; i < 3; i++)
		{
			var cp = Obj("cp" + (i + 1), x: cpx[i], z: cpz[i]);
			var ring = Obj("Ring" + (i + 1), cp, x: cpx[i], z: cpz[i]);
			// SceneManager's trigger step passes this collider to the car's scripts when the car
			// enters the ring; without it they would get null.
			ring.AddComponent<Collider>();
			var collision = ring.AddComponent<CollisionScript>();
			collision.ring = ring;
			collision.ringaudiosource = ring.AddComponent<AudioSource>();
			collision.RingAudio = ringSound;
			collision.triggerScript = marker;
		}

		// Every zone shares the HUD objects and the marker; its fill image name swaps Zone for
		// Fill, so DropOffZone gets DropOffFill, under ParkingImage.
		ParkingScirpt Zone(string name, float x, float z)
		{
			var zone = Obj(name, x: x, z: z);
			zone.AddComponent<Collider>();
			var p = zone.AddComponent<ParkingScirpt>();
			p.Arrows = c.Arrows;
			p.gamePlay = c.Game_Play;
			p.parkingImgObject = c.parkingimage;
			// Disabled, so Player's listing shows no fill for the zone until a script enables the
			// image.
			p.parkingImg = Add<Image>(name.Replace("Zone", "Fill"), c.parkingimage);
			p.parkingImg.enabled = false;
			p.triggerScript = marker;
			return p;
		}
		var dropOff = Zone("DropOffZone", -20, 40);
		dropOff.isgirl = true;
		// Walker puts the girl in the scene and Prefab takes her out again, so she exists only to
		// be copied.
		dropOff.Girl = SceneManager.Prefab(Walker("Girl", 0, 0));
		dropOff.gameObject.SetActive(false);
		Obj("girlPoint", tag: "girlPoint", x: -22, z: 40);
		var pickup = Zone("PickupZone", -20, 10);
		pickup.isparking = true;
		pickup.iscallarrow = true;
		pickup.parking = dropOff.gameObject;
		Obj("Lines", pickup.gameObject, x: -20, z: 10);
		Obj("Sign", pickup.gameObject, x: -20, z: 12);
		var passenger = Walker("Passenger", -23, 10);
		passenger.GetComponent<Movement>().passenger = passenger;
		Zone("ParkingZone", 40, 0);

		var obstacle = Obj("Obstacle", x: 10, z: -10);
		obstacle.AddComponent<Collider>();
		obstacle.AddComponent<GameOverScript>();
		var end = Obj("EndPoint", tag: "Endpoint", x: 30, z: 60);
		end.AddComponent<Collider>();
		Obj("EndMarker", end, tag: "endPoints", x: 30, z: 62);
		var gate = Obj("TeleportGate", x: -40);
		gate.AddComponent<Collider>();
		gate.AddComponent<TeleporterScript>().teleporter = Obj("Teleporter", x: -40, z: 2);
		var visitor = Obj("Visitor", x: 5, z: -5);
		visitor.AddComponent<PeopleScript>();
		visitor.AddComponent<Animator>();
		Obj("Particles", tag: "Paritcles", x: 30, z: 60);
		// The menu camera is gone by now, since LoadScene removes every object before running this
		// builder.
		Obj("MainCamera", tag: "MainCamera", z: -10).AddComponent<RCC_Camera>();
		Obj("ParkingCam", tag: "ParkingCam", x: -25, z: 5);
		Obj("BackCamera", tag: "BackCamera", x: -20, z: 35);
	}

	static GameObject Walker(string name, float x, float z)
	{
		var walker = Obj(name, x: x, z: z);
		walker.AddComponent<Movement>().speed = 1;
		walker.AddComponent<Animator>();
		return walker;
	}

	/// <summary>
	/// Both the root and its Body child have a collider, so a trigger's scripts get each trigger
	/// message twice, root first. With no constraints set on the Rigidbody, Player's listing does
	/// not mark the car frozen.
	/// </summary>
	static GameObject Car(string name)
	{
		var car = Obj(name, tag: "Player");
		car.AddComponent<RCC_CarControllerV3>();
		car.AddComponent<playerCollision>();
		car.AddComponent<Rigidbody>();
		car.AddComponent<Collider>();
		Obj("Body", car, tag: "PlayerBody").AddComponent<Collider>();
		return SceneManager.Prefab(car);
	}
}
