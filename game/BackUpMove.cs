/*
 * Backs the object away from Target while keeping it turned toward Target. Speed is zero for two
 * seconds, then grows by one unit per second.
 */
using UnityEngine;
using System.Collections;

public class BackUpMove : MonoBehaviour {

    public Transform Target;
    float m_Speed;
    bool starting;


    // Use this for initialization
    void Start () {
        m_Speed = 0;
        starting = false;
        StartCoroutine(StartBool());
	}
	
	// Update is called once per frame
	void Update () {
        transform.Translate(Vector3.back *  Time.deltaTime * m_Speed);
        if (starting == true)
        {
            // Speed equals the time spent ramping, so five seconds after Start it is about 3 units
            // per second.
            m_Speed += Time.deltaTime;
        }
        transform.LookAt(Target);
	}

    IEnumerator StartBool()
    {
        yield return new WaitForSeconds(2);
        starting = true;
    }

}
