using UnityEngine;

/// <summary>
/// Turns this object to face the first object tagged "endPoints" found at Start.
/// </summary>
public class lookAt : MonoBehaviour
{
    GameObject target;
    // Start is called before the first frame update
    void Start()
    {
        target = GameObject.FindGameObjectWithTag("endPoints");
    }

    // Update is called once per frame
    void Update()
    {
        transform.LookAt(target.transform);
    }
}
