/*
 * Animates a passenger that idles, walks to the object tagged Player and is removed when close
 * enough. Two static flags shared by every instance pick the mode: ParkingScirpt sets ismoving
 * once the car is parked and sets ismoving2 while a girl is dropped off. Start clears ismoving for
 * all instances.
 */
using UnityEngine;

public class Movement : MonoBehaviour
{
    public static bool ismoving;
    public Vector3 endposition;
    public GameObject target;
    public Animator anim;
    public float speed;
    public float distance;
    public GameObject passenger;

    public GameObject target2;
    public static bool ismoving2;
    // Start is called before the first frame update
    void Start()
    {
        ismoving = false; 
        anim = GetComponent<Animator>();
        target = GameObject.FindGameObjectWithTag("Player");
        if(!ismoving)
        {
            InvokeRepeating("RandomlyAnimation", 2f, 2f);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // While ismoving2 is false, any frame within one unit of the target sets Bend and
        // schedules the passenger's removal one second later.
        distance = Vector3.Distance(transform.position, target.transform.position);
        if(!ismoving2)
        {
            if(distance <=1f)
            {
                anim.SetBool("Bend", true);
                Invoke("Destroying", 1f);
            }
        }
         // MoveTowards moves at most speed times the frame time toward the target, so the walker
         // never overshoots it.
         if(ismoving)
        {
            transform.LookAt(target.transform);
            anim.SetBool("Walk", true);
            transform.position = Vector3.MoveTowards(transform.position, target.transform.position, Time.deltaTime * speed);
        }
        if(ismoving2)
        {
            anim.SetBool("Walk", true);
            transform.Translate(Vector3.forward *Time.deltaTime);
        }
       
    }

    public void moveing2deactive()
    {
        anim.SetBool("Idle1", true);
        ismoving2 = false;
    }
    public void Destroying()
    {
        Destroy(passenger);
    }
    /// <summary>
    /// Called every two seconds from Start; Random.Range with int bounds excludes 3, so one of the
    /// three idle flags is set, and earlier flags stay set.
    /// </summary>
    public void RandomlyAnimation()
    {
        int rndInt = Random.Range(0, 3);
        switch (rndInt)
        {
            case 0: anim.SetBool("Idle1", true); break;
            case 1: anim.SetBool("Idle2", true); break;
            case 2: anim.SetBool("Idle3", true); break;

        }
    }
}
