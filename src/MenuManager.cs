/*
 * Drives the main menu scene: its panels, level picking, audio toggles and ad calls. Awake
 * publishes the component through the static Instance, and Start then starts ads, applies the
 * stored Music and Sound choices, locks or unlocks level buttons from the LockLevel key, and picks
 * the opening view from three static flags that keep their values across scene loads. Button
 * handlers swap which panels and which environment (menu or garage) are shown, and switch between
 * the rotating and the moving camera scripts. PlayLevel writes the chosen level to LevelLoad
 * before Go loads scene 1, so that key carries the choice into the next scene.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class MenuManager : MonoBehaviour
{
    /// <summary>
    /// Stored values for the "Sound" and "Music" keys: 0 means on, 1 means off. The toggles below
    /// compare against ON; GameController reads the literals, so these must stay 0 and 1.
    /// </summary>
    private const int ON = 0;
    private const int OFF = 1;

    /// <summary>
    /// Set in Awake, so Instance is null until this component has woken, and if two menus exist the
    /// last one to wake wins.
    /// </summary>
    private static MenuManager instance;

    [Header("Canvas Panel")]
    public GameObject Mainmenu;
    public GameObject settingPanel;
    public GameObject LevelSelection;
    public GameObject Loading;
    public GameObject QuitDialodge;
    public GameObject loadingScreen;
    public GameObject discriptionPanel;
    public GameObject GarageCanvas;
    public GameObject MenuCanvas;

    [Header("LevelS")]
    public GameObject[] LockLevels;
    

    //sound status
    int soundStatus;
    /// <summary>
    /// soundStatus and musicStatus mirror the stored Sound and Music values after Start and after
    /// each toggle.
    /// </summary>
    int musicStatus;
    [Header("Sound Clips")]
    public AudioClip bgMusic;
    public AudioClip ButtonPress;
    public AudioSource musicSource;
    public AudioSource buttonsource;
    [Header("Settings Panel")]
    public GameObject[] soundOnOff;
    public GameObject[] musicOnOff;

    /// <summary>
    /// Static, so these keep their values when another scene loads and reloads this one; Start
    /// reads them to choose the first view, and only isGarageSelection is cleared after use.
    /// </summary>
    public static bool ismainmenu;
    public static bool islevelSelection;
    public static bool isGarageSelection;

    [Header("Discription Panel")]

    public Text ThreeStartxt;
    public Text TwoStartxt;
    public Text TotalStarstxt;
    /// <summary>
    /// Both arrays are indexed by level number minus one, so PlayLevel(12) needs at least twelve
    /// entries in each.
    /// </summary>
    public int[] TwoStarsTime;
    public int[] threeStartime;
    public RotationCamera camerarotate_Script;
    public ChangeCameraPos Cameramove_Script;

    public GameObject Environment;
    public GameObject GarageEnvo;

    public static MenuManager Instance
    {
        get
        {
            return instance;
        }
    }
    void Awake()
    {
        instance = this;
    }
    private void Start()
    {
       if(Advertisement.isSupported)
          {           
               Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);  
	      }
          else
          {
	       Debug.Log("Platform not supported");
	      }
        // Loads an interstitial up front so the first ShowInterstitialAd call has one ready; every
        // show below is followed by another load for the next time.
        AdmobAd.Instance().LoadInterstitialAd(true);

        Cameramove_Script.enabled = false;
        

        loadingScreen.SetActive(false);
        // On the first launch only the defaults are stored, and the audio sources and toggle icons
        // keep whatever state the scene gives them.
        if (!PlayerPrefs.HasKey("FirstTime"))
        {
            PlayerPrefs.SetInt("FirstTime", 1);
            PlayerPrefs.SetInt("Sound", ON);
            PlayerPrefs.SetInt("Music", ON);
            soundStatus = ON;
            musicStatus = ON;
        }
        else
        {
            // Only the OFF case changes anything here; an ON value relies on the sources and icons
            // being enabled in the scene.
            if (PlayerPrefs.GetInt("Music") == OFF)
            {
                musicSource.enabled = false;
                musicStatus = OFF;
                musicOnOff[1].SetActive(true);
                musicOnOff[0].SetActive(false);
            }
            if (PlayerPrefs.GetInt("Sound") == OFF)
            {
                buttonsource.enabled = false;
                soundOnOff[1].SetActive(true);
                soundOnOff[0].SetActive(false);
                soundStatus = OFF;
            }
        }
        // Runs before the panel choice so the lock overlays are right whichever view opens.
        UnLockingLevels();
        // The three flags are checked on their own, not as else-ifs, so more than one can apply;
        // isGarageSelection is handled last, and its Play call then hides the main menu and shows
        // the garage.
        if(ismainmenu == true)
        {
            Mainmenu.SetActive(true);
            LevelSelection.SetActive(false);
            Environment.SetActive(true);
            GarageEnvo.SetActive(false);
        }
        if(islevelSelection == true)
        {
            Level_Panel();
 
        }
        if(isGarageSelection == true)
        {
            isGarageSelection = false;
            LevelSelection.SetActive(false);
            Play();
        }
        if (GoogleAnalytics.instance)
        {
            GoogleAnalytics.instance.LogScreen("MainMenuLive");
        }
    }

    /// <summary>
    /// Shows all eleven lock overlays, then hides the first LockLevel of them; for example
    /// LockLevel 3 unlocks indices 0 to 2 and leaves 3 to 10 locked. A missing key reads as 0 and
    /// leaves every level locked, and a value above the array length throws.
    /// </summary>
    public void UnLockingLevels()
    {
        for (int i = 0; i < 11; i++)
        {
            LockLevels[i].SetActive(true);
        }
        for (int i = 0; i < PlayerPrefs.GetInt("LockLevel"); i++)
        {
            LockLevels[i].SetActive(false);
        }
    }
    /// <summary>
    /// Accepts 1 to 12: num 4 stores LevelLoad 4 and shows TwoStarsTime[3] and threeStartime[3].
    /// Any other value still opens the description panel, but leaves LevelLoad and the star times
    /// as they were.
    /// </summary>
    public void PlayLevel(int num)
    {
        discriptionPanel.SetActive(true);
        Mainmenu.SetActive(false);
        LevelSelection.SetActive(false);
        buttonsource.PlayOneShot(ButtonPress, 0.5f);
        // The total shown here is read from the Cash key.
        TotalStarstxt.text = PlayerPrefs.GetInt("Cash").ToString();    
        Environment.SetActive(true);
        GarageEnvo.SetActive(false);
        Cameramove_Script.enabled = false;
        camerarotate_Script.enabled = true;
        if (num == 1)
        {
            
            PlayerPrefs.SetInt("LevelLoad", 1);
            TwoStartxt.text = TwoStarsTime[0].ToString();
            ThreeStartxt.text = threeStartime[0].ToString();
            
        }
        if (num == 2)
        {
            
            PlayerPrefs.SetInt("LevelLoad", 2);
            TwoStartxt.text = TwoStarsTime[1].ToString();
            ThreeStartxt.text = threeStartime[1].ToString();
            
        }
        if(num == 3)
        {

            PlayerPrefs.SetInt("LevelLoad", 3);
            TwoStartxt.text = TwoStarsTime[2].ToString();
            ThreeStartxt.text = threeStartime[2].ToString();
            
        }
       if(num == 4)
        {

            PlayerPrefs.SetInt("LevelLoad", 4);
            TwoStartxt.text = TwoStarsTime[3].ToString();
            ThreeStartxt.text = threeStartime[3].ToString();
            
        }
        if(num  == 5)
        {
  
            PlayerPrefs.SetInt("LevelLoad", 5);
            TwoStartxt.text = TwoStarsTime[4].ToString();
            ThreeStartxt.text = threeStartime[4].ToString();
            
        }
        if(num == 6)
        {
            
            PlayerPrefs.SetInt("LevelLoad", 6);
            TwoStartxt.text = TwoStarsTime[5].ToString();
            ThreeStartxt.text = threeStartime[5].ToString();
            
        }
        if(num == 7)
        {
            
            PlayerPrefs.SetInt("LevelLoad", 7);
            TwoStartxt.text = TwoStarsTime[6].ToString();
            ThreeStartxt.text = threeStartime[6].ToString();
            
        }
        if(num == 8)
        {
            
            PlayerPrefs.SetInt("LevelLoad", 8);
            TwoStartxt.text = TwoStarsTime[7].ToString();
            ThreeStartxt.text = threeStartime[7].ToString();
            
        }
        if(num == 9)
        {
            
            PlayerPrefs.SetInt("LevelLoad", 9);
            TwoStartxt.text = TwoStarsTime[8].ToString();
            ThreeStartxt.text = threeStartime[8].ToString();
            
        }
        if(num == 10)
        {
            
            PlayerPrefs.SetInt("LevelLoad", 10);
            TwoStartxt.text = TwoStarsTime[9].ToString();
            ThreeStartxt.text = threeStartime[9].ToString();
            
        }
        if(num == 11)
        {
            
            PlayerPrefs.SetInt("LevelLoad", 11);
            TwoStartxt.text = TwoStarsTime[10].ToString();
            ThreeStartxt.text = threeStartime[10].ToString();
            
        }
        if(num == 12)
        {
            
            PlayerPrefs.SetInt("LevelLoad", 12);
            TwoStartxt.text = TwoStarsTime[11].ToString();
            ThreeStartxt.text = threeStartime[11].ToString();
            
        }

    }
    


    /// <summary>
    /// Opens level selection over the menu environment with both camera scripts enabled; Start also
    /// uses it when islevelSelection is set.
    /// </summary>
    public void Level_Panel()
    {
        MenuCanvas.SetActive(true);
        GarageCanvas.SetActive(false);
        GarageEnvo.SetActive(false);
        LevelSelection.SetActive(true);
        Cameramove_Script.enabled = true;
        camerarotate_Script.enabled = true;
    }

    
    void Update()
    {

        // GetKey stays true for every frame the key is held, but hiding Mainmenu on the first
        // frame stops the check, so the quit dialog opens once per press.
        if (Input.GetKey(KeyCode.Escape))
        {
            if (Mainmenu.activeSelf == true)
            {
                QuitDialodge.SetActive(true);
	            Mainmenu.SetActive(false);
	        }
        }
    }


    //-------------------------------------- All Buttons Related Work Here----------------------------

    //Mucis On/off
    public void switchMusicStatus()
    {
        buttonsource.PlayOneShot(ButtonPress, 0.5f);
        // The toggle decides from the stored value rather than musicStatus, so it stays in step
        // with what was saved.
        if (PlayerPrefs.GetInt("Music") == ON)
        {
            PlayerPrefs.SetInt("Music", OFF);
            musicStatus = OFF;
            musicSource.enabled = false;
            musicOnOff[1].SetActive(true);
            musicOnOff[0].SetActive(false);
            // The source is stopped when music is turned off, and re-enabled before Play when it
            // is turned on, because a disabled source does not play.
            musicSource.Stop();
        }
        else
        {
            PlayerPrefs.SetInt("Music", ON);
            musicStatus = ON;
            musicSource.enabled = true;
            musicOnOff[1].SetActive(false);
            musicOnOff[0].SetActive(true);
            musicSource.Play();
        }
    }
    //Sound On off
    public void switchSoundStatus()
    {
        // The click is played before the button source can be disabled below, so turning sound off
        // still gives a click.
        buttonsource.PlayOneShot(ButtonPress, 0.5f);
        if (PlayerPrefs.GetInt("Sound") == ON)
        {
            PlayerPrefs.SetInt("Sound", OFF);

            buttonsource.enabled = false;
            soundStatus = OFF;
            // Pausing the listener pauses all audio, music included, while sound is off; turning
            // sound back on also resets the listener volume to 1.
            AudioListener.pause = true;
            soundOnOff[1].SetActive(true);
            soundOnOff[0].SetActive(false);

        }
        else
        {
            PlayerPrefs.SetInt("Sound", ON);
            buttonsource.enabled = true;
            soundStatus = ON;
            AudioListener.volume = 1f;
            AudioListener.pause = false;
            soundOnOff[1].SetActive(false);
            soundOnOff[0].SetActive(true);

        }
    }
    //Play
    public void Play()
    {
        // Switches from the menu to the garage view: the rotating camera stops, the moving camera
        // takes over and the garage environment replaces the menu one.
        buttonsource.PlayOneShot(ButtonPress, 0.5f);
        camerarotate_Script.enabled = false;
        Cameramove_Script.enabled = true;
        Mainmenu.SetActive(false);
        GarageCanvas.SetActive(true);
        Environment.SetActive(false);
        GarageEnvo.SetActive(true);
    }
    public void Yes()
    {
        buttonsource.PlayOneShot(ButtonPress, 0.5f);
        Application.Quit();
    }
    public void No()
    {
        // Cancelling the quit dialog shows the preloaded interstitial and then loads the next one.
        AdmobAd.Instance().ShowInterstitialAd();
        AdmobAd.Instance().LoadInterstitialAd(true);
        buttonsource.PlayOneShot(ButtonPress, 0.5f);
        QuitDialodge.SetActive(false);
        Mainmenu.SetActive(true);
    }
    public void Rateus()
    {
        // Sets the isttime key before opening the store page.
        PlayerPrefs.SetInt("isttime", 1);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.dinosaurpark.carsafari.jurassic.world.free.app&hl=en");
    }
    public void Game1()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.quaderio.offrod.mountain.truck.simulation");
    }
    public void Game2()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.quaderio.spider.city.strike.secret.defender");
    }
    public void Game3()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.quaderio.truckdriver.cargosim.offroadsimulator.hill3d");
    }
    //Garage
    public void Garage()
    {
        buttonsource.PlayOneShot(ButtonPress, 0.5f);
        // Loads scene index 1 at once, the same scene Go loads in the background.
        Application.LoadLevel(1);
        
    }
    //Options
    public void Option()
    {
        buttonsource.PlayOneShot(ButtonPress, 0.5f);
        Mainmenu.SetActive(false);
        settingPanel.SetActive(true);
    }
    //Back to Main Menu Level
    public void BackLevel()
    {
        AdmobAd.Instance().ShowInterstitialAd();
        AdmobAd.Instance().LoadInterstitialAd(true);
        buttonsource.PlayOneShot(ButtonPress, 0.5f);
        LevelSelection.SetActive(false);
        Mainmenu.SetActive(true);
        Cameramove_Script.enabled = false;
        camerarotate_Script.enabled = true;
        Environment.SetActive(true);
        GarageEnvo.SetActive(false);
    }
    //Back to Main Menu Setting
    public void BackSetting()
    {
        buttonsource.PlayOneShot(ButtonPress, 0.5f);
        Mainmenu.SetActive(true);
        settingPanel.SetActive(false);
    }
    //Go Load Levels
    public void Go()
    {
        AdmobAd.Instance().ShowInterstitialAd();
        AdmobAd.Instance().LoadInterstitialAd(true);
        buttonsource.PlayOneShot(ButtonPress, 0.5f);
        if (GoogleAnalytics.instance)
        {
            GoogleAnalytics.instance.LogScreen("Level1");
        }
        // The asynchronous load only starts here, so the panels switched after this call put the
        // loading screen up while the scene loads.
        Application.LoadLevelAsync(1);
        discriptionPanel.SetActive(false);
        loadingScreen.SetActive(true);
    }
    //Back Discription
    public void BackDiscription()
    {
        // Unlike the other back buttons this plays no click and changes neither the environment
        // nor the camera scripts.
        Mainmenu.SetActive(true);
        discriptionPanel.SetActive(false);
    }
}
