using UnityEngine;

/// <summary>
/// Held by the character root: the objects Person turns on when the player falls or fails.
/// </summary>
public class MyCharacter : MonoBehaviour
{
    public GameObject failCam;
    public GameObject failParticle;
}
