using UnityEngine;

/// <summary>
/// Spins this object around world up at speed degrees per second.
/// </summary>
public class RotationCamera : MonoBehaviour
{
    public float speed;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(Vector3.up * Time.deltaTime * speed);
    }
}
