/*
 * Runs a parking spot: while the car's body stays in the trigger at a speed of 1 or less, a timer
 * grows and fills a progress image over four seconds. Leaving the trigger resets the timer to
 * zero. Update then acts on the timer in one of three modes. In a parking stop the car and camera
 * are frozen at 4 seconds and given back at 9, when the next checkpoint is activated. In a
 * drop-off the girl is spawned between 4 and 6 seconds, then the level is cleared. Otherwise the
 * level is cleared at 4 seconds. Static flags on Movement, PeopleScript and GameController carry
 * the result to other scripts.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ParkingScirpt : MonoBehaviour
{
    public float timer;
    public RCC_CarControllerV3 carscript;
    public List<GameObject> targets = new List<GameObject>();
    public GameObject Arrows;
    public GameObject gamePlay;
    public GameObject carcamera;
    public GameObject campos;
    public GameObject backcamPos;
    public bool isparking;
    public GameObject DestinationPoint;
    public bool isgirl;
    public GameObject Girl;
    public Transform girlpos;
    public bool iscallone;
    public GameObject parking;
    public bool iscarparking;
    public GameObject parkingImgObject;
    public Image parkingImg;
    public bool iscallarrow;
    public TriggerPoint triggerScript;
    // Start is called before the first frame update
    void Start()
    {
        iscallone = true;
        if (campos == null)
        {
            campos = GameObject.FindGameObjectWithTag("ParkingCam");
        }
       backcamPos = GameObject.FindGameObjectWithTag("BackCamera");
        carscript = GameObject.FindGameObjectWithTag("Player").GetComponent<RCC_CarControllerV3>();
        carcamera = GameObject.FindGameObjectWithTag("MainCamera");
        // The girl's spawn point is looked up after a one-second delay rather than in Start, so it
        // must exist by then and be found before the timer reaches 4.
        Invoke("FindGirlsPoint", 1f);
        parkingImg.fillAmount = 0f;
        parkingImg.enabled = false;
    }

    public void FindGirlsPoint()
    {
        girlpos = GameObject.FindWithTag("girlPoint").transform;
    }
    

    // Update is called once per frame
    void Update()
    {
       if(isparking)
        {
            parkingImg.enabled = true;
            // The fill runs from 0 to 1 over four seconds; for example a timer of 2 gives 0.5, and
            // values above 4 leave it full.
            parkingImg.fillAmount = timer / 4f;
            if(timer >= 4f)
            {
                Movement.ismoving = true;
                Debug.Log("parked");
                Arrows.SetActive(false);
                gamePlay.SetActive(false);
                parkingImgObject.SetActive(false);
                for(int i = 0; i < this.transform.childCount; i++)
                {
                    targets.Add(transform.GetChild(i).gameObject);
                    targets[i].SetActive(false);
                }
                carcamera.GetComponent<RCC_Camera>().enabled = false;
                carcamera.transform.position = campos.transform.position;
                carcamera.transform.rotation = campos.transform.rotation;
                carscript.enabled = false;
            }
            if(timer >= 9f)
            {
                parkingImgObject.SetActive(false);
                // iscallarrow limits the checkpoint advance to one call, and destroying this
                // component afterwards stops all further timer handling here.
                if(iscallarrow)
                {
                    triggerScript.changepoint();
                    iscallarrow = false;
                }
                    parkingImg.enabled = false;
                Arrows.SetActive(true);
                gamePlay.SetActive(true);
                parkingImg.fillAmount = 0f;
                carcamera.GetComponent<RCC_Camera>().enabled = true;
                carscript.enabled = true;
                    parking.SetActive(true);
                Destroy(this);
            }
           
        }
        if(!isparking)
        {
            if (isgirl)
            {
                // The spawn is guarded by iscallone so the girl is created once, while the camera
                // and car freeze below repeat each frame in the 4 to 6 second window.
                if (timer >= 4f && timer <= 6f)
                {
                    if (iscallone)
                    {
                        for (int i = 0; i < this.transform.childCount; i++)
                        {
                            targets.Add(transform.GetChild(i).gameObject);
                            targets[i].SetActive(false);
                        }
                        Movement.ismoving = false;
                        Movement.ismoving2 = true;
                            Instantiate(Girl, girlpos.position, girlpos.rotation);
                            iscallone = false;
                        
                    }


                    Arrows.SetActive(false);
                    gamePlay.SetActive(false);
                    parkingImgObject.SetActive(false);
                    carcamera.GetComponent<RCC_Camera>().enabled = false;
                    carcamera.transform.position = campos.transform.position;
                    carcamera.transform.rotation = campos.transform.rotation;
                    carscript.enabled = false;

                }
                // At 6 seconds the camera moves to the back camera point, the car is released, the
                // level is flagged cleared and this component removes itself.
                if (timer >= 6f)
                {
                    parkingImgObject.SetActive(false);
                    carcamera.transform.position = backcamPos.transform.position;
                    carcamera.transform.rotation = backcamPos.transform.rotation;
                    carcamera.GetComponent<RCC_Camera>().enabled = true;
                    carscript.enabled = true;
                    GameController.islevelCleared = true;
                    Destroy(this);
                }
            }
            if(!isgirl)
            {
                // Without a girl, the car stays disabled and the level cleared from 4 seconds on;
                // this component is not destroyed, so the block repeats every frame.
                if(timer >= 4f)
                {
                    carscript.enabled = false;
                    GameController.islevelCleared = true;
                    parkingImgObject.SetActive(false);
                    Debug.Log("GameOverIS cleared");
                }
            }
        }
        

    }

    private void OnTriggerStay(Collider col)
    {
        if(col.gameObject.tag == "PlayerBody")
        {
            // Time only counts while the car is almost stopped. Faster frames leave the timer
            // where it is, and only leaving the trigger resets it.
            if(carscript.speed <= 1f)
            {
                // Clearing this shared flag makes PeopleScript switch its people from random idles
                // to the Bool animation.
                PeopleScript.ispeople = false;

                timer += Time.deltaTime;
                parkingImgObject.SetActive(true);
                parkingImg.enabled = true;
                parkingImg.fillAmount = timer / 4f;
            }
        }
    }
    private void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "PlayerBody")
        {
            parkingImgObject.SetActive(false);
            // Leaving the spot restarts the countdown from zero and lets the people idle again.
            PeopleScript.ispeople = true;
            timer = 0f;
            parkingImg.enabled = false;
            parkingImg.fillAmount = 0f;
        }
    }
    
}
