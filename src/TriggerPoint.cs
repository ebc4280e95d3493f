/*
 * Cycles a marker through checkpoint objects found by name, and changepoint advances it with
 * wraparound.
 */
using UnityEngine;

public class TriggerPoint : MonoBehaviour
{
    public GameObject[] cpoints;
    public int index;
    
    // Start is called before the first frame update
    void Start()
    {
        for(int i = 0; i < cpoints.Length; i++)
        {
            // Each slot is filled from an object named cp1, cp2 and so on up to the array length
            // set in the inspector, so every such name must exist in the scene. Setting slot 0
            // active inside the loop leaves only the first point active after all are hidden.
            cpoints[i] = GameObject.Find("cp" + (i + 1));
            cpoints[i].SetActive(false);
            cpoints[0].SetActive(true);
        }
        index = 0;   
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = cpoints[index].transform.position;
    }

    public void changepoint()
    {
        print("Reached");
        index = index + 1;
        // Wraps around at the end: with three points, index 2 becomes 3 and then 0.
        if(index >= cpoints.Length)
        {
            index = 0;
        }
        cpoints[index].SetActive(true);
        transform.position = cpoints[index].transform.position;
    }
}
