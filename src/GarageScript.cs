/*
 * Runs the garage screen for three vehicles. carSelectionOptions cycles the static vehicleCounter
 * with wraparound, selects owned vehicles, and buyVehicle spends "Cash" to set "Vehicle N" to 1.
 * GameController.Awake reads vehicleCounter to spawn the car. The stat bars animate because a
 * switch resets bartimer, Update advances it for 0.5 s, and the istimer flags make Update re-run
 * updateCarStats for the shown vehicle.
 */
using UnityEngine;
using UnityEngine.UI;



public class GarageScript : MonoBehaviour {

	//Menu Elements: ------------------
	public GameObject MenuCanvas;
	public GameObject GarageCanvas;
	public GameObject garageEnvo;
	public GameObject GameEnvo;
	public GameObject MainMenu;
	public GameObject LevelSelection;
	public RotationCamera cameraRotateScript ;
	public ChangeCameraPos Camera_MoveScript ;

	//-----------------------------------

	//Garage element: -------------------
	public GameObject[] vehicles;
	/// <summary>
	/// Static, so the choice carries into the gameplay scene; it stays within 0–2, matching the
	/// three vehicles.
	/// </summary>
	public static int vehicleCounter = 0;
	public static int CarIndex;
	public string[] vehiclePrices;
	public string[] vehicleNames;
	public GameObject displayMessageText;
	public GameObject buyButton;
	public GameObject OkButton;
	public Image Damageimage, Aimimage, Distanceimage;
	public Text vehiclePricePlaceHolder;
	public Text cashPlaceHolder;
	public Text vehicleNameText;
	public string lessCashMessage;
	public string selectVehicleMessage;
	public bool isgirl;
	//------------------------------------

	//Sound Clips ------------------
	[Header("Sound Clips")]
	public AudioClip ButtonPress;
	public AudioSource musicSource;
	public AudioSource buttonsource;
	//-------------------------------

	public float bartimer = 0;
	public bool timer;
	// Use this for initialization
	public bool istimer1, istimer2, istimer3;
	void Start () {
		AdmobAd.Instance().LoadInterstitialAd(true);
		updateCarStats (0);
		updateVehicleName (0);
		updateCashOptions (0);
		updateCarStats (0);
		// Each garage load starts on vehicle 0.
		vehicleCounter = 0;

		vehicles [0].SetActive (true);
		vehicles [1].SetActive (false);
		vehicles [2].SetActive (false);

		if (!PlayerPrefs.HasKey ("FirstTime2")) 
		{
			PlayerPrefs.SetInt ("FirstTime2", 1);

		} 

	}
	void Update()
	{

		// Once bartimer reaches 0.5 it stops growing. After a reset to 0, one frame passes before
		// growth resumes, because timer is set true only after the check.
		if (timer) 
		{
			bartimer += Time.deltaTime;
		}
		if (bartimer >= 0.5f)
			timer = false;
		else
			timer = true;



		// The OK button shows exactly when the buy button is hidden.
		if (buyButton.activeSelf) {
			OkButton.SetActive (false);
		} else
			OkButton.SetActive (true);


		// Re-run every frame so the bar fills follow bartimer.
		if (istimer1) {
			updateCarStats (0);
		}
		if (istimer2) {
			updateCarStats (1);
		}
		if (istimer3) {
			updateCarStats (2);
		}
	}
	//Menu Options: ---------------------------------------------------------
	public void Menu()
    {
		AdmobAd.Instance().ShowInterstitialAd();
		AdmobAd.Instance().LoadInterstitialAd(true);
		MenuManager.ismainmenu = true;
		MenuManager.islevelSelection = false;
		buttonsource.PlayOneShot(ButtonPress, 0.5f);
		MenuCanvas.SetActive (true);
		GarageCanvas.SetActive (false);
		garageEnvo.SetActive (false);
		GameEnvo.SetActive (true);
		MainMenu.SetActive (true);
		Camera_MoveScript.enabled = true;
		cameraRotateScript.enabled = true;
		vehicles [vehicleCounter].SetActive (false);
		vehicleCounter = 0;
		vehicles [0].SetActive (true);
		updateVehicleName (0);
		updateCashOptions (0);
		updateCarStats (0);
    }

	public void Ok()
	{
	}
	//-------------------------------------------------------------------------

	//Main Garage Options: ----------------------------------------------------
	public void carSelectionOptions (int option) 
	{

		buttonsource.PlayOneShot(ButtonPress, 0.5f);
		
		switch (option) 
		{

		case 0:


			break;
		case 1:
			
		// Selection needs "Vehicle N" set to 1; otherwise only a message is shown.
		if (PlayerPrefs.GetInt ("Vehicle " + vehicleCounter.ToString ()) == 1) 
			{
				PlayerPrefs.SetInt ("SelectedVehicle", vehicleCounter);
				MenuCanvas.SetActive (true);
				GarageCanvas.SetActive (false);
				garageEnvo.SetActive (false);
				LevelSelection.SetActive (true);
				Camera_MoveScript.enabled = true;
				cameraRotateScript.enabled = true;
				MenuManager.islevelSelection = true;
				
			}
			else 
			{
				displayMessageText.SetActive(true);
				displayMessageText.GetComponentInChildren<Text>().text = selectVehicleMessage;
			}
			break;
		case 2:
			buttonsource.PlayOneShot(ButtonPress, 0.5f);
			disappearMessage ();
			bartimer = 0f;
			int currentVeh;
			// Previous: from 0 it wraps to 2 and hides vehicle 0; from 2 it moves to 1 and hides
			// 2.
			if (vehicleCounter == 0) 
			{
				vehicleCounter = 2;
				currentVeh = 0;
			} 
			else 
			{
				vehicleCounter--;
				currentVeh = vehicleCounter + 1;
			}

			vehicles [currentVeh].SetActive (false);
			vehicles [vehicleCounter].SetActive (true);
			updateVehicleName (vehicleCounter);
			updateCashOptions (vehicleCounter);
			updateCarStats (vehicleCounter);
			break;
		case 3:
			 buttonsource.PlayOneShot(ButtonPress, 0.5f);
			disappearMessage ();
			bartimer = 0f;
			int privVeh;
			// Next: from 2 it wraps to 0 and hides vehicle 2.
			if (vehicleCounter == 2) 
			{
				vehicleCounter = 0;
				privVeh = 2;
			} 
			else 
			{
				vehicleCounter++;
				privVeh = vehicleCounter - 1;
			}

			vehicles [privVeh].SetActive (false);
			vehicles [vehicleCounter].SetActive (true);
			updateVehicleName (vehicleCounter);
			updateCashOptions (vehicleCounter);
			updateCarStats (vehicleCounter);
			break;
		case 4:
			buttonsource.PlayOneShot(ButtonPress, 0.5f);
			
			break;
		default:
			Debug.Log ("Invalid argument in Play Screen Dialogue");
			break;
		}
	}

	void updateVehicleName (int veh) 
	{
		vehicleNameText.text = vehicleNames [veh];
	}

	void updateCashOptions(int veh) 
	{
		vehiclePricePlaceHolder.text = vehiclePrices [veh];
		cashPlaceHolder.text = PlayerPrefs.GetInt ("Cash").ToString ();

		if (PlayerPrefs.GetInt ("Vehicle " + veh.ToString ()) == 0) 
		{
			buyButton.SetActive (true);
		}
		else
			buyButton.SetActive (false);

	}

	/// <summary>
	/// Each fill is its target times bartimer / 0.5. Example: vehicle 1 at bartimer 0.25 gives
	/// Damage 0.65 × 0.5 = 0.325, which reaches 0.65 at 0.5.
	/// </summary>
	void updateCarStats(int veh)
	{
		if (veh == 0) 
		{
			
			istimer1 = true;
			istimer2 = false;
			istimer3 = false;
			Damageimage.fillAmount = 0.5f * bartimer /0.5f;
			Aimimage.fillAmount = 0.6f * bartimer /0.5f;
			Distanceimage.fillAmount = 0.4f * bartimer /0.5f;
		}
		if (veh == 1) 
		{
			istimer1 = false;
			istimer2 = true;
			istimer3 = false;
			Damageimage.fillAmount = .65f * bartimer /0.5f;
			Aimimage.fillAmount = .55f * bartimer /0.5f;
			Distanceimage.fillAmount = .7f * bartimer /0.5f;
		};
		if (veh == 2) 
		{
			istimer1 = false;
			istimer2 = false;
			istimer3 = true;
			Damageimage.fillAmount = .75f * bartimer /0.5f;
			Aimimage.fillAmount = .8f * bartimer /0.5f;
			Distanceimage.fillAmount = .75f * bartimer /0.5f;
		}
	}

	public void buyVehicle() 
	{
		buttonsource.PlayOneShot(ButtonPress, 0.5f);
		
		// int.Parse throws on a non-numeric price. Example: cash 500 and price "300" mark the
		// vehicle owned and leave 200.
		if (PlayerPrefs.GetInt ("Cash") >= int.Parse (vehiclePrices [vehicleCounter])) 
		{
			
			PlayerPrefs.SetInt ("Vehicle " + vehicleCounter.ToString (), 1);
			PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt ("Cash") - int.Parse (vehiclePrices [vehicleCounter]));
			updateCashOptions (vehicleCounter);

		} 
		else 
		{
			displayMessageText.SetActive (true);
			displayMessageText.GetComponentInChildren<Text>().text = lessCashMessage;
			// The message hides after 7 seconds, or sooner if a switch calls disappearMessage.
			Invoke ("disappearMessage", 7);

		}
	}

	public void disappearMessage()
	{
		displayMessageText.SetActive (false);
	}

	//-----------------------------------------------------------
}
