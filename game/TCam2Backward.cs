using UnityEngine;

public class TCam2Backward : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Moves one unit per second backward along its own local axis.
        transform.Translate(Vector3.back * Time.deltaTime);

    }
}
