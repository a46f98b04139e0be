using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class lvl10ending : MonoBehaviour
{
    public GameObject gamemanager;
    /// <summary>
    /// Holds a SuccessCamera, which orbits the character.
    /// </summary>
    public Camera endingcam;

    public void end()
    {
        StartCoroutine(ending());
    }

    /// <summary>
    /// The ending: the timer stops, the ending camera takes over, and a few seconds later the game
    /// is won.
    /// </summary>
    private IEnumerator ending()
    {
        gamemanager.GetComponent<GameManager>().stopTime = true;
        gamemanager.GetComponent<GameManager>().ImageFade();
        gamemanager.GetComponent<GameManager>().GUIOff();
        yield return new WaitForSeconds(1f);
        gamemanager.GetComponent<GameManager>().MainCamera.SetActive(false);
        endingcam.gameObject.SetActive(true);
        yield return new WaitForSeconds(6f);
        gamemanager.GetComponent<GameManager>().win = true;
    }
}
