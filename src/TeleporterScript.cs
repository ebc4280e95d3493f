using UnityEngine;

/// <summary>
/// Hides the assigned teleporter object when something tagged "Player" enters this trigger.
/// </summary>
public class TeleporterScript : MonoBehaviour
{
    public GameObject teleporter;

    // Start is called before the first frame update
    void Start()
    {

        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.tag == "Player")
        {
            teleporter.SetActive(false);
        }
    }
}
