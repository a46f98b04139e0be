/*
 * Moves the player into a race in one timed sequence. After a GameManager fade, the player is
 * placed and turned at a fixed spot, and the sitting camera replaces the main camera while
 * GameManager.Run is cleared. A second fade brings the main camera back and shows the race
 * controls, stamina bar and tap prompt, with a 20-second timer and GameManager.lvl3 set. racee is
 * the only entry, and the whole sequence lasts about 13.2 seconds (1 + 0.7 + 1 + 4.5 + 0.5 + 1.5 +
 * 4).
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class lvl3race : MonoBehaviour
{
    // Start is called before the first frame update

    public GameObject gamemanager;
    public GameObject player;
    public GameObject staminabar;
    public Camera sitting;
    public GameObject jumpclick;
    public GameObject jumpdown;
    public GameObject tapp;
    public Camera animcam;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Each call starts its own Race coroutine, so two calls close together run two overlapping
    /// sequences.
    /// </summary>
    public void racee()
    {
        StartCoroutine(Race());
    }

    public IEnumerator Race()
    {
        gamemanager.GetComponent<GameManager>().ImageFade();
        yield return new WaitForSeconds(1f);
        gamemanager.GetComponent<GameManager>().lvl2interview(10);
        player.transform.rotation = Quaternion.Euler(0, -90, 0);
        player.transform.position = new Vector3(171.94f, 12.76f, 307);
        gamemanager.GetComponent<GameManager>().MainCamera.SetActive(false);
        sitting.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.7f);
        yield return new WaitForSeconds(1f);
        // Run and lvl3 are static on GameManager, so these writes are seen through the class, not
        // only through the gamemanager object held here.
        GameManager.Run = false;
        yield return new WaitForSeconds(4.5f);
        gamemanager.GetComponent<GameManager>().ImageFade();
        yield return new WaitForSeconds(0.5f);
        gamemanager.GetComponent<GameManager>().MainCamera.SetActive(true);
        sitting.gameObject.SetActive(false);
        yield return new WaitForSeconds(1.5f);
        jumpdown.SetActive(true);
        jumpclick.SetActive(false);
        staminabar.SetActive(true);
        gamemanager.GetComponent<GameManager>().timer = 20f;
        GameManager.lvl3 = true;
        jumpdown.SetActive(true);
        jumpclick.SetActive(false);
        tapp.SetActive(true);
        yield return new WaitForSeconds(4f);
        tapp.SetActive(false);
    }
}
