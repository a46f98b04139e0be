/*
 * Drives the door Animator from trigger contact with objects tagged Player. openDoor stays true
 * while such an object is inside, and on exit closeDoor is raised for one second.
 */
using UnityEngine;
using System.Collections;

public class DoorScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            GetComponent<Animator>().SetBool("openDoor", true);   
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            GetComponent<Animator>().SetBool("openDoor", false);
            GetComponent<Animator>().SetBool("closeDoor", true);
            StartCoroutine(Closing());
        }
    }

    IEnumerator Closing()
    {
        yield return new WaitForSeconds(1);
        // Clearing closeDoor leaves it false until the next exit raises it again.
        GetComponent<Animator>().SetBool("closeDoor", false);
    }

}
