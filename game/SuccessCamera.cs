using UnityEngine;

/// <summary>
/// Orbits the current character instead of following Player.
/// </summary>
public class SuccessCamera : MonoBehaviour
{
    public Transform Player;
    public GameManager GM;
    float value;

    // Start is called before the first frame update
    void Start()
    {
        value = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // Orbits at 40 degrees per second, so a full turn takes 9 seconds.
        transform.RotateAround(GM.Character.transform.position, Vector3.up, Time.deltaTime * 40);
    }
}
