using UnityEngine;

// The fields of bord that its Start reads.
public partial class bord : MonoBehaviour
{
    public int type;
    public Camera cam;
}
