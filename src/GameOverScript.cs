/*
 * Fails the level when an object tagged PlayerBody enters this trigger: it sets
 * GameController.isGameOver and disables the main camera's RCC_Camera.
 */
using UnityEngine;

public class GameOverScript : MonoBehaviour
{

	public GameObject carcamera;




	void Start()
	{
		carcamera = GameObject.FindGameObjectWithTag ("MainCamera");
	}


	// Update is called once per frame
	void Update()
	{

	}
	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "PlayerBody")
		{

			GameController.isGameOver = true;
			carcamera.GetComponent<RCC_Camera> ().enabled = false;

		}

	}
}
