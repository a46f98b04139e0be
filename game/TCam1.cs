using UnityEngine;

public class TCam1 : MonoBehaviour
{
    public Transform Target;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Spins about its own vertical axis at 20 degrees per second.
        transform.Rotate(Vector3.down * 20 * Time.deltaTime);
    }
}
