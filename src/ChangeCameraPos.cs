using UnityEngine;

/// <summary>
/// Holds a camera target and a camera object; it has no behaviour of its own.
/// </summary>
public class ChangeCameraPos : MonoBehaviour {
	public Transform campos;
	public GameObject maincamera;
	void Start () {

	}

	// Update is called once per frame
	void Update () {

	}
}
