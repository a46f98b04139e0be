using UnityEngine;

public class CamBack : MonoBehaviour {

    public Transform target;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Drifts right at 1 unit per second, then faces target, sweeping around it.
        transform.Translate(Vector3.right * Time.deltaTime);
        transform.LookAt(target);
	}
}
