/*
 * Ends a level when the car enters a trigger tagged Endpoint. It stops the car, detaches the
 * follow camera and flags the level as cleared. It then plays a particle effect for one second and
 * freezes the car's position and rotation after one and a half seconds.
 */
using UnityEngine;

public class playerCollision : MonoBehaviour
{
    public GameObject carcamera;
    public GameObject Particles;
    public RCC_CarControllerV3 rccscript;
    public Rigidbody myrigidBody;

    // Start is called before the first frame update
    void Start()
    {
        carcamera = GameObject.FindGameObjectWithTag("MainCamera");
        // The effect is looked up while still active and only then hidden, because tag lookups do
        // not find inactive objects.
        Particles = GameObject.FindGameObjectWithTag("Paritcles");
        Particles.SetActive(false);
        myrigidBody = GetComponent<Rigidbody>();
        rccscript = GetComponent<RCC_CarControllerV3>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.tag == "Endpoint")
        {
            rccscript.speed = 0f;
            carcamera.GetComponent<RCC_Camera>().enabled = false;
            GameController.islevelCleared = true;
            Particles.SetActive(true);
                Invoke("particles_end", 1f);
            Invoke("FreezingCar",1.5f);
        }
    }

    public void particles_end()
    {
        Particles.SetActive(false);
    }

    public void FreezingCar()
    {
        // Freezing rotation and all three position axes holds the rigidbody in place, so nothing
        // moves the car after the level ends.
        myrigidBody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionX |
                                   RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ;
        
    }
}
