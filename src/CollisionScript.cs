using UnityEngine;

public class CollisionScript : MonoBehaviour

{

	public GameObject ring;
	public AudioSource ringaudiosource;
	public AudioClip RingAudio;
    public TriggerPoint triggerScript;
	// Use this for initialization
	void Start() {


	}


	// Update is called once per frame
	void Update()
	{

	}
	/// <summary>
	/// Only a collider tagged PlayerBody counts. The point is advanced and the sound is played
	/// before the ring object is destroyed, so a pass registers once per ring.
	/// </summary>
	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "PlayerBody")
		{

			triggerScript.changepoint();
			ringaudiosource.PlayOneShot(RingAudio, 0.5f);




			Destroy(ring);

		}

	}
}
