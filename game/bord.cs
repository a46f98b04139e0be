/*
 * Moves this object to a bottom corner of the main camera's view when it starts.
 */
using System;
using UnityEngine;

[Serializable]
public partial class bord : MonoBehaviour
{
    public virtual void Start()
    {
        cam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
        // Type 1 uses bottom-left, type 2 bottom-right, at depth 8; other types stay put.
        if (type == 1) this.transform.position = cam.ScreenToWorldPoint(new Vector3(0, 0, 8)); else if (type == 2) this.transform.position = cam.ScreenToWorldPoint(new Vector3(Screen.width, 0, 8));
    }

    public virtual void Main()
    {
    }

    public bord()
    {
    }
}
