using UnityEngine;

public class gameplay : MonoBehaviour
{
    /// <summary>
    /// Index of the chosen character among GameManager.Character's children; 0 unless set.
    /// </summary>
    public static int count;
}
