/*
 * Obstacle starts one timed sequence that switches the player into an obstacle stage. After a
 * GameManager fade and a one-second wait, the obstacles object appears and the player is placed
 * and turned at a fixed spot. The sitting camera then replaces the main camera for 6.5 seconds,
 * until a second fade brings the main camera back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class lvl4obstacle : MonoBehaviour
{
    // Start is called before the first frame update
    public GameObject gamemanager;
    public GameObject player;
    public Camera sitting;
    public GameObject obstacles;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Obstacle()
    {
        StartCoroutine(obs());
    }

    public IEnumerator obs()
    {
        gamemanager.GetComponent<GameManager>().ImageFade();
        yield return new WaitForSeconds(1f);
        gamemanager.GetComponent<GameManager>().lvl2interview(10);
        obstacles.SetActive(true);
        player.transform.rotation = Quaternion.Euler(0, -90, 0);
        player.transform.position = new Vector3(173, 12.8f, 307);
        gamemanager.GetComponent<GameManager>().MainCamera.SetActive(false);
        sitting.gameObject.SetActive(true);
        yield return new WaitForSeconds(2f);
        yield return new WaitForSeconds(4.5f);
        gamemanager.GetComponent<GameManager>().ImageFade();
        yield return new WaitForSeconds(1f);
        gamemanager.GetComponent<GameManager>().MainCamera.SetActive(true);
        sitting.gameObject.SetActive(false);
        yield return new WaitForSeconds(1.5f);
        // Set last, 10 seconds after Obstacle is called (1 + 2 + 4.5 + 1 + 1.5).
        gamemanager.GetComponent<GameManager>().timer = 35f;
    }
}
