/*
 * Runs one play session of a level, from spawning the car to the fail or clear screens. Awake
 * spawns the car chosen in the garage, and Start resets the panels and static flags, starts a
 * once-per-second timer and schedules Skip after 12 seconds. Skip leads to control selection, and
 * selectControls sets the RCC steering mode through switchToPlayMode. When the static isGameOver
 * or islevelCleared flag is set (GameOverScript sets the former), UpdateTime calls GameOver or
 * LevelClear. LevelClear grants stars and cash by comparing elapsed seconds with MenuManager's
 * per-level time tables, indexed by PlayerPrefs "LevelLoad", and records progress in "LockLevel".
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class GameController : MonoBehaviour
{
	/// <summary>
	/// Elapsed whole seconds, advanced by UpdateTime once per tick while isgaming. Update formats
	/// it as mm:ss, and LevelClear compares it with the star thresholds.
	/// </summary>
	public float presentLevelTimer = 0f;
	private int mins, secs;
	private string levelTime;
	public Text gameTime;
	public GameObject Arrows;


	public GameObject Parking_plane;

	/// <summary>
	/// Static, so it survives scene reloads and counts clears across the whole run; its parity
	/// decides whether the rate panel or the cleared dialog appears.
	/// </summary>
	public static int levelCount;

	[Header("Canvas Elements")]
	public GameObject[] controls;
	public GameObject[] objectiveElements;
	public GameObject controlDialogue;
	public GameObject Game_Play;
	public GameObject Game_overDialodge;
	public GameObject Level_ClearedDialodge;
	public GameObject PausePanel;
	public GameObject CutScenePanel;
	public GameObject loadingBG;
	public GameObject Rateus_Panel;
	/// <summary>
	/// Stays true until the first LevelClear; clearing it stops the timer and makes later
	/// LevelClear calls return early.
	/// </summary>
	public bool isgaming = true;
	public Text levelClearTime;
	/// <summary>
	/// These statics outlive scene loads, so Start resets both on every level load.
	/// </summary>
	public static bool islevelCleared;
	public static bool isGameOver;

	public GameObject parkingimage;
	public GameObject[] stars;

	[Header("Level Elements")]
	public GameObject[] Cars;
	public GameObject car;
	public GameObject IntsPoint;

	/// <summary>
	/// 1 selects steering-wheel steering, 2 selects the accelerometer, and 0 or any other value
	/// turns both off.
	/// </summary>
	private int typeOfControl = 0;
	private GameObject temp;


	[Header("Sound/Music")]
	public AudioSource bgMusic;
	public AudioSource buttonsource;
	public AudioClip winningSound;
	public AudioClip instructions;
	public AudioClip tempClip;
	public AudioClip FailedClip;
	public AudioClip ButtonPress;
	public AudioClip StarSound;
	/// <summary>
	/// One-shot guards. Start sets all three true, and each is cleared after its first use.
	/// </summary>
	public bool IsGameOverSound;
	public bool iscallonce;
	public bool isocntrolshow;

    void Awake()
{
      // The scene needs an object tagged Instantiation_Point. Example: vehicleCounter 1 spawns
      // Cars[1] there; a value outside 0–2 spawns nothing and leaves car as it was assigned.
      IntsPoint = GameObject.FindWithTag("Instantiation_Point");
    // timeScale is global and keeps its value across scene loads, so a level entered after Pause
    // or GameOver would otherwise start nearly frozen.
    Time.timeScale = 1;

    if (GarageScript.vehicleCounter == 0)
    {
      car = Instantiate(Cars[0], IntsPoint.transform.position, IntsPoint.transform.rotation);
    }
    if (GarageScript.vehicleCounter == 1)
    {
      car = Instantiate(Cars[1], IntsPoint.transform.position, IntsPoint.transform.rotation);
    }
    if (GarageScript.vehicleCounter == 2)
    {
      car = Instantiate(Cars[2], IntsPoint.transform.position, IntsPoint.transform.rotation);
    }
}
 
	void Start ()
    {
		if (Advertisement.isSupported)
		{
			Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
		}

		else
		{
			Debug.Log("Platform not supported");
		}
		AdmobAd.Instance().LoadInterstitialAd(true);
		Debug.Log("LEvelNum=" + levelCount);
		Rateus_Panel.SetActive (false);
		isocntrolshow = true;
		// InvokeRepeating runs on scaled time, so the near-zero timeScale set by Pause or GameOver
		// almost stops these ticks and the clock.
		InvokeRepeating("UpdateTime", 0f, 1f);

		islevelCleared = false;
		isGameOver = false;
		Game_overDialodge.SetActive (false);

		PausePanel.SetActive (false);
		Level_ClearedDialodge.SetActive (false);
		loadingBG.SetActive (false);
		Game_Play.SetActive (false);
		Arrows.SetActive (true);
		CutScenePanel.SetActive (true);
		// Copies the current cash into "Score" at level start.
		PlayerPrefs.SetInt ("Score", PlayerPrefs.GetInt ("Cash"));



		// A "Sound" pref of 1 silences everything through the listener. The "Music" pref below
		// controls the button source instead.
		if (PlayerPrefs.GetInt ("Sound") == 1) 
		{
			AudioListener.volume = 0.0f;
			bgMusic.enabled = false;
		} 
		else
			bgMusic.enabled = true;



		if (PlayerPrefs.GetInt ("Music") == 1) 
		{
			buttonsource.enabled = false;
		} 
		else
			buttonsource.enabled = true;

		iscallonce = true;
		IsGameOverSound = true;

		// Ends the intro automatically after 12 seconds; the isocntrolshow guard in Skip makes
		// this a no-op if the player skipped already.
		Invoke ("Skip", 12);
	}

	/// <summary>
	/// This runs every second, so while a clear or fail flag stays set, LevelClear or GameOver is
	/// invoked again each second. LevelClear returns at once after its first run, which sets
	/// isgaming to false, and IsGameOverSound keeps the fail sound to a single run.
	/// </summary>
	void UpdateTime ()
{

		if (isgaming) 
		{
			gameTime.text = levelTime;
			presentLevelTimer++;
		}
		if (islevelCleared) 
		{
			Invoke("LevelClear",1);

		}
		if (isGameOver) 
		{
			Invoke("GameOver",1);

		}
	}

	void Update ()
	{
		// Example: 125 seconds gives mins 2 and secs 5, which formats as "02:05".
		mins = (int)(presentLevelTimer / 60);
		secs = (int)(presentLevelTimer % 60);

		// Format
		levelTime = string.Format ("{0:00}:{1:00}", mins, secs);
	}

	/// <summary>
	/// Called with 0, 1 or 2 from the control choice; it reveals the gameplay UI before applying
	/// the mode.
	/// </summary>
	public void selectControls (int controlsType) 
	{

		Game_Play.SetActive (true);

		typeOfControl = controlsType;
		switchToPlayMode();
	}

	public void Garage()
    {
		buttonsource.PlayOneShot(ButtonPress, 0.5f);
		AdmobAd.Instance().ShowInterstitialAd();
		AdmobAd.Instance().LoadInterstitialAd(true);
        Time.timeScale = 1;
		Application.LoadLevel(0);
		// MenuManager's static flags are read by the scene at build index 0 once it loads.
		MenuManager.isGarageSelection = true;
    }

	public void Skip()
	{
		// Runs once, whether called by the 12-second Invoke or by a button.
		if (isocntrolshow) 
		{

			buttonsource.PlayOneShot (ButtonPress, 0.5f);
			parkingimage.SetActive (false);
			isocntrolshow = false;
			controlSelectionFunction ();

			if (PlayerPrefs.GetInt ("Music") == 0) 
			{
				tempClip = bgMusic.clip;
				bgMusic.Play ();
				bgMusic.loop = true;
				bgMusic.enabled = true;
			}

		}
	}

	/// <summary>
	/// Setting "isttime" stops LevelClear from showing the rate panel again.
	/// </summary>
	public void RateUs()
	{
		Level_ClearedDialodge.SetActive (true);
		Rateus_Panel.SetActive (false);
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.parkinggame&hl=en");
		PlayerPrefs.SetInt ("isttime", 1);
	}

	public void NOtNow()
	{
		Rateus_Panel.SetActive (false);
		Level_ClearedDialodge.SetActive (true);
	}

	void switchToPlayMode () 
	{
		buttonsource.PlayOneShot(ButtonPress, 0.5f);
		controlDialogue.SetActive(false);
		// Each object in controls is enabled, whichever steering type is chosen.
		foreach (GameObject control in controls) 
		{
			control.SetActive(true);
		}

		switch (typeOfControl) 
		{
		case 0:
			RCC_Settings.Instance.useAccelerometerForSteering = false;
			RCC_Settings.Instance.useSteeringWheelForSteering = false;
			break;
		case 1:
			RCC_Settings.Instance.useAccelerometerForSteering = false;
			RCC_Settings.Instance.useSteeringWheelForSteering = true;
			break;
		case 2:
			RCC_Settings.Instance.useAccelerometerForSteering = true;
			RCC_Settings.Instance.useSteeringWheelForSteering = false;
			break;
		default:
			RCC_Settings.Instance.useAccelerometerForSteering = false;
			RCC_Settings.Instance.useSteeringWheelForSteering = false;
			break;
        }




	}

	public void controlSelectionFunction()
	{
		// The objective elements are destroyed, not hidden, so they stay gone until the scene
		// reloads.
		foreach (GameObject obj in objectiveElements) 
		{
			Destroy(obj);
			
		}
		CutScenePanel.SetActive (false);
		controlDialogue.SetActive(true);

	}

	/// <summary>
	/// timeScale is set near zero instead of zero; Resume restores the volume only when the "Sound"
	/// pref is 0.
	/// </summary>
	public void Pause ()
	{
		AudioListener.volume = 0.0f;
		if (Advertisement.isReady()) {
			Advertisement.Show();
		}
		buttonsource.PlayOneShot (ButtonPress, 0.5f);
		Game_Play.SetActive (false);
		PausePanel.SetActive (true);
		Time.timeScale = 0.0001f;
	}

	public void Resume ()
	{
		if (PlayerPrefs.GetInt ("Sound") == 0) 
		{
			AudioListener.volume = 1.0f;
		}
		buttonsource.PlayOneShot (ButtonPress, 0.5f);
		Game_Play.SetActive(true);
		PausePanel.SetActive(false);
		Time.timeScale = 1;
	}


	/// <summary>
	/// Reloads the current scene asynchronously after clearing the Movement.ismoving2 static, which
	/// would otherwise carry over.
	/// </summary>
	public void restart ()
    {
		AdmobAd.Instance().ShowInterstitialAd();
		AdmobAd.Instance().LoadInterstitialAd(true);
		buttonsource.PlayOneShot(ButtonPress, 0.5f);
		if (PlayerPrefs.GetInt ("Sound") == 0) 
		{
			AudioListener.volume = 1.0f;
			bgMusic.enabled = true;
		} 
        Movement.ismoving2 = false;
        Time.timeScale = 1;
        Application.LoadLevelAsync(Application.loadedLevel);
	}

	/// <summary>
	/// Returns to scene 0 with level selection flagged, showing loadingBG while the async load
	/// runs.
	/// </summary>
	public void next()
	{
		AdmobAd.Instance().ShowInterstitialAd();
		AdmobAd.Instance().LoadInterstitialAd(true);
		if (PlayerPrefs.GetInt ("Sound") == 0) 
		{
			bgMusic.enabled = true;
			AudioListener.volume = 1.0f;
		} 
		Movement.ismoving2 = false;
		MenuManager.islevelSelection = true;
		Application.LoadLevelAsync (0);
		loadingBG.SetActive (true);
	}

	/// <summary>
	/// UpdateTime calls this again each second while isGameOver holds, reapplying the panels and
	/// timeScale. The fail clip plays once, and only when "Sound" is 0.
	/// </summary>
	public void GameOver ()
	{
		Debug.Log ("Level_Failed");

		if (Advertisement.isReady()) {
			Advertisement.Show();
		}
		Game_Play.SetActive (false);
		Game_overDialodge.SetActive (true);
		Arrows.SetActive (false);
		Time.timeScale = 0.000001f;
		if (IsGameOverSound) 
		{
			if (PlayerPrefs.GetInt ("Sound") == 0) 
			{
				bgMusic.clip = FailedClip;
				bgMusic.loop = false;
				bgMusic.Play ();
				IsGameOverSound = false;
			}
		}
	
	}

	/// <summary>
	/// Scheduled by LevelClear; each call reveals one star and plays StarSound.
	/// </summary>
	public void Star2()
	{
		stars [1].SetActive (true);
		buttonsource.PlayOneShot (StarSound, 0.5f);
	}

	public void Star3()
	{
		stars [2].SetActive (true);
		buttonsource.PlayOneShot (StarSound, 0.5f);
	}

	public void Star1()
	{
		stars [0].SetActive (true);
		buttonsource.PlayOneShot (StarSound, 0.5f);
	}

	/// <summary>
	/// Example: with threeStartime = 30, TwoStarsTime = 60 and 45 seconds elapsed, the second
	/// branch runs, adding 2 cash and revealing stars at 1 s and 1.6 s. "LevelLoad" must be at
	/// least 1, or the table index is -1.
	/// </summary>
	public void LevelClear()
	{
		if (!isgaming)
			return;
	
		if (Advertisement.isReady()) 
		{
			Advertisement.Show ();
		}
	
		Debug.Log ("LevelComplete");
		levelClearTime.text = levelTime;
		Arrows.SetActive(false);
		Parking_plane.SetActive (false);

		if (iscallonce) 
		{
			
		
			// Example: the first clear of a run makes levelCount 1 (odd), so the dialog below
			// opens. The second makes it 2, which shows the rate panel until "isttime" exists.
			levelCount++;

			if (levelCount % 2 == 0)
			{
				if (!PlayerPrefs.HasKey ("isttime")) 
				{
					Rateus_Panel.SetActive (true);
				}
				if (PlayerPrefs.HasKey ("isttime")) 
				{
					Level_ClearedDialodge.SetActive (true);
				}

			}
			if (PlayerPrefs.GetInt ("Sound") == 0) 
			{
				bgMusic.clip = winningSound;
				bgMusic.loop = false;
				bgMusic.Play ();
			}
			iscallonce = false;

			if (presentLevelTimer <= MenuManager.Instance.threeStartime [PlayerPrefs.GetInt ("LevelLoad") - 1]) 
			{

				PlayerPrefs.SetInt ("Cash",PlayerPrefs.GetInt ("Cash") + 3);
				stars [0].SetActive (true);
				Invoke ("Star1", 1);
				Invoke ("Star2", 1.6f);
				Invoke ("Star3", 2.2f);
			}
			else if (presentLevelTimer <= MenuManager.Instance.TwoStarsTime [PlayerPrefs.GetInt ("LevelLoad") - 1]) 
			{
				PlayerPrefs.SetInt ("Cash",PlayerPrefs.GetInt ("Cash") + 2);
				stars [0].SetActive (true);
				Invoke ("Star1",1);
				Invoke ("Star2",1.6f);

			}
			else 
			{
				PlayerPrefs.SetInt ("Cash",PlayerPrefs.GetInt ("Cash") + 1);
				Invoke ("Star1",1);
			} 
			CheckingLockLogic ();
		
		}




		isgaming = false;

		// timeScale goes back to 1 so the Invoke calls scheduling the stars run at normal speed.
		Time.timeScale = 1f;

		parkingimage.SetActive (false);

		if (levelCount % 2 == 1) 
		{
			Level_ClearedDialodge.SetActive (true);
		}
		Game_Play.SetActive (false);
	}


	public void Menu ()
	{
		if (PlayerPrefs.GetInt ("Sound") == 0) 
		{
			bgMusic.enabled = true;
			AudioListener.volume = 1.0f;
		}
		AdmobAd.Instance().ShowInterstitialAd();
		AdmobAd.Instance().LoadInterstitialAd(true);
		MenuManager.ismainmenu = true;
		MenuManager.islevelSelection = false;
		Movement.ismoving2 = false;
		Application.LoadLevel (0);
		Time.timeScale = 1f;
	}
	/// <summary>
	/// Example: the first clear of level 4 sets "4FirstTime" and LockLevel = 4; replays skip the
	/// write because the key already exists. A "LevelLoad" outside 1–11 changes nothing.
	/// </summary>
	public void CheckingLockLogic()
	{
		if (PlayerPrefs.GetInt ("LevelLoad") == 1) 
		{

			if (!PlayerPrefs.HasKey ("oneFirstTime")) 
			{
				
				PlayerPrefs.SetInt ("oneFirstTime", 1);
				PlayerPrefs.SetInt ("LockLevel", 1);

			} 

		}
		if (PlayerPrefs.GetInt ("LevelLoad") == 2) 
		{

			if (!PlayerPrefs.HasKey ("twoFirstTime")) 
			{

				PlayerPrefs.SetInt ("twoFirstTime", 1);
				PlayerPrefs.SetInt ("LockLevel", 2);

			} 

		}
		if (PlayerPrefs.GetInt ("LevelLoad") == 3) 
		{

			if (!PlayerPrefs.HasKey ("3FirstTime")) 
			{
				PlayerPrefs.SetInt ("3FirstTime", 1);
				PlayerPrefs.SetInt ("LockLevel", 3);

			} 

		}
		if (PlayerPrefs.GetInt ("LevelLoad") == 4) 
		{

			if (!PlayerPrefs.HasKey ("4FirstTime")) 
			{

				PlayerPrefs.SetInt ("4FirstTime", 1);
				PlayerPrefs.SetInt ("LockLevel", 4);

			} 

		}
		if (PlayerPrefs.GetInt ("LevelLoad") == 5) 
		{

			if (!PlayerPrefs.HasKey ("5FirstTime")) 
			{
				PlayerPrefs.SetInt ("5FirstTime", 1);
				PlayerPrefs.SetInt ("LockLevel", 5);
			} 

		}
		if (PlayerPrefs.GetInt ("LevelLoad") == 6) 
		{

			if (!PlayerPrefs.HasKey ("6FirstTime")) 
			{

				PlayerPrefs.SetInt ("6FirstTime", 1);
				PlayerPrefs.SetInt ("LockLevel", 6);

			} 

		}
		if (PlayerPrefs.GetInt ("LevelLoad") == 7) 
		{

			if (!PlayerPrefs.HasKey ("7FirstTime")) 
			{

				PlayerPrefs.SetInt ("7FirstTime", 1);
				PlayerPrefs.SetInt ("LockLevel", 7);

			} 

		}
		if (PlayerPrefs.GetInt ("LevelLoad") == 8) 
		{

			if (!PlayerPrefs.HasKey ("8FirstTime")) 
			{

				PlayerPrefs.SetInt ("8FirstTime", 1);
				PlayerPrefs.SetInt ("LockLevel", 8);

			} 

		}
		if (PlayerPrefs.GetInt ("LevelLoad") == 9) 
		{

			if (!PlayerPrefs.HasKey ("9FirstTime")) 
			{

				PlayerPrefs.SetInt ("9FirstTime", 1);
				PlayerPrefs.SetInt ("LockLevel", 9);

			} 

		}
		if (PlayerPrefs.GetInt ("LevelLoad") == 10) 
		{

			if (!PlayerPrefs.HasKey ("10FirstTime")) 
			{

				PlayerPrefs.SetInt ("10FirstTime", 1);
				PlayerPrefs.SetInt ("LockLevel", 10);

			} 

		}
		if (PlayerPrefs.GetInt ("LevelLoad") == 11) 
		{

			if (!PlayerPrefs.HasKey ("11FirstTime")) 
			{

				PlayerPrefs.SetInt ("11FirstTime", 1);
				PlayerPrefs.SetInt ("LockLevel", 11);

			} 

		}
	}





}
