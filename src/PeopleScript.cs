/*
 * Gives each person a random idle animation every six seconds, starting two seconds after Start. A
 * static flag shared by all instances, which ParkingScirpt clears while the car waits in a spot,
 * switches every person to the Bool animation instead. Any instance's Start sets the flag back to
 * true.
 */
using UnityEngine;

public class PeopleScript : MonoBehaviour
{
    public Animator anim;

    public static bool ispeople;

    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        InvokeRepeating("RandomlyAnimation",2f,6f);
        ispeople = true;
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void RandomlyAnimation()
    {
        if(ispeople)
        {
            int rndInt = Random.Range(0, 3);
            // All three idle flags are cleared first so that only the newly chosen one is set.
            anim.SetBool("Idle1", false);
            anim.SetBool("Idle2", false);
            anim.SetBool("Idle3", false);
            switch (rndInt)
            {
                case 0: anim.SetBool("Idle1", true); break;
                case 1: anim.SetBool("Idle2", true); break;
                case 2: anim.SetBool("Idle3", true); break;

            }

        }
        else if(!ispeople)
        {
            anim.SetBool("Bool", true);
            anim.SetBool("Idle1", false);
            anim.SetBool("Idle2", false);
            anim.SetBool("Idle3", false);
        }
    }
}
