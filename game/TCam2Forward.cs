using UnityEngine;

public class TCam2Forward : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Moves one unit per second forward along its own local axis.
        transform.Translate(Vector3.forward * Time.deltaTime);
    }
}
