/*
 * On Awake it activates the level object for PlayerPrefs "LevelLoad" and writes that level's two-
 * and three-star times from MenuManager into the texts. Example: "LevelLoad" 5 activates Levels[4]
 * and shows TwoStarsTime[4] and threeStartime[4]. Any value outside 1–12 changes nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level_Manager : MonoBehaviour {

	/// <summary>
	/// Indexed by level number minus one; every check below needs at least twelve entries.
	/// </summary>
	public GameObject[] Levels;
	public Text ThreeStartxt,TwoStartxt;


	void Awake ()
	{
			// The star times shown here are the same thresholds GameController.LevelClear compares
			// elapsed seconds against.
			if (PlayerPrefs.GetInt ("LevelLoad") == 1) 
			{
				Levels [0].SetActive (true);
			TwoStartxt.text = MenuManager.Instance.TwoStarsTime [0].ToString ();
			ThreeStartxt.text = MenuManager.Instance.threeStartime [0].ToString ();
			}

			if (PlayerPrefs.GetInt ("LevelLoad") == 2) 
			{
				Levels [1].SetActive (true);
			TwoStartxt.text = MenuManager.Instance.TwoStarsTime [1].ToString ();
			ThreeStartxt.text = MenuManager.Instance.threeStartime [1].ToString ();
			}
	
            if (PlayerPrefs.GetInt ("LevelLoad") == 3) 
			{
				Levels [2].SetActive (true);
			TwoStartxt.text = MenuManager.Instance.TwoStarsTime [2].ToString ();
			ThreeStartxt.text = MenuManager.Instance.threeStartime [2].ToString ();
			}

			if (PlayerPrefs.GetInt ("LevelLoad") == 4) 
			{
				Levels [3].SetActive (true);
			TwoStartxt.text = MenuManager.Instance.TwoStarsTime [3].ToString ();
			ThreeStartxt.text = MenuManager.Instance.threeStartime [3].ToString ();
			}
			if (PlayerPrefs.GetInt ("LevelLoad") == 5) 
			{
				Levels [4].SetActive (true);
			TwoStartxt.text = MenuManager.Instance.TwoStarsTime [4].ToString ();
			ThreeStartxt.text = MenuManager.Instance.threeStartime [4].ToString ();
			}

			if (PlayerPrefs.GetInt ("LevelLoad") == 6) 
			{
				Levels [5].SetActive (true);
				TwoStartxt.text = MenuManager.Instance.TwoStarsTime [5].ToString ();
			ThreeStartxt.text = MenuManager.Instance.threeStartime [5].ToString ();
			}
			if (PlayerPrefs.GetInt ("LevelLoad") == 7) 
			{
				Levels [6].SetActive (true);
			TwoStartxt.text = MenuManager.Instance.TwoStarsTime [6].ToString ();
			ThreeStartxt.text = MenuManager.Instance.threeStartime [6].ToString ();
			}

			if (PlayerPrefs.GetInt ("LevelLoad") == 8) 
			{
				Levels [7].SetActive (true);
			TwoStartxt.text = MenuManager.Instance.TwoStarsTime [7].ToString ();
			ThreeStartxt.text = MenuManager.Instance.threeStartime [7].ToString ();
			}
			if (PlayerPrefs.GetInt ("LevelLoad") == 9) 
			{
				Levels [8].SetActive (true);
				TwoStartxt.text = MenuManager.Instance.TwoStarsTime [8].ToString ();
			ThreeStartxt.text = MenuManager.Instance.threeStartime [8].ToString ();
			}

			if (PlayerPrefs.GetInt ("LevelLoad") == 10) 
			{
				Levels [9].SetActive (true);
			TwoStartxt.text = MenuManager.Instance.TwoStarsTime [9].ToString ();
			ThreeStartxt.text = MenuManager.Instance.threeStartime [9].ToString ();
			}

			if (PlayerPrefs.GetInt ("LevelLoad") == 11) 
			{
				Levels [10].SetActive (true);
			TwoStartxt.text = MenuManager.Instance.TwoStarsTime [10].ToString ();
			ThreeStartxt.text = MenuManager.Instance.threeStartime [10].ToString ();
			}
			if (PlayerPrefs.GetInt ("LevelLoad") == 12) 
			{
				Levels [11].SetActive (true);
			TwoStartxt.text = MenuManager.Instance.TwoStarsTime [11].ToString ();
			ThreeStartxt.text = MenuManager.Instance.threeStartime [11].ToString ();
			}




	}


	// Use this for initialization
	void Start () {
	}

	void Update () {
	}
}
