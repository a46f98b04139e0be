using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class lvl2interview : MonoBehaviour
{
    public GameObject gamemanager;
    public Camera interviewcam;

    public void interview()
    {
        StartCoroutine(interviewing());
    }

    /// <summary>
    /// The level 2 interview: the interview camera shows line 10, then a fade back to the main
    /// camera and the level is won.
    /// </summary>
    private IEnumerator interviewing()
    {
        gamemanager.GetComponent<GameManager>().ImageFade();
        gamemanager.GetComponent<GameManager>().GUIOff();
        yield return new WaitForSeconds(1f);
        gamemanager.GetComponent<GameManager>().MainCamera.SetActive(false);
        interviewcam.gameObject.SetActive(true);
        gamemanager.GetComponent<GameManager>().lvl2interview(10);
        yield return new WaitForSeconds(6f);
        gamemanager.GetComponent<GameManager>().ImageFade();
        yield return new WaitForSeconds(1f);
        interviewcam.gameObject.SetActive(false);
        gamemanager.GetComponent<GameManager>().MainCamera.SetActive(true);
        gamemanager.GetComponent<GameManager>().win = true;
    }
}
