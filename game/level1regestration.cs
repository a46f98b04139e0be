using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class level1regestration : MonoBehaviour
{
    public GameObject gamemanager;
    public GameObject player;
    public GameObject registrationform;
    public Transform interviewseat;

    public void openregistration()
    {
        StartCoroutine(registration());
    }

    public void changepos()
    {
        StartCoroutine(interview());
    }

    /// <summary>
    /// The registration form opens with interview line 1 and closes a few seconds later, when the
    /// controls come back.
    /// </summary>
    private IEnumerator registration()
    {
        gamemanager.GetComponent<GameManager>().GUIOff();
        registrationform.SetActive(true);
        gamemanager.GetComponent<GameManager>().lvl2interview(1);
        yield return new WaitForSeconds(5f);
        registrationform.SetActive(false);
        gamemanager.GetComponent<GameManager>().Instructions();
    }

    /// <summary>
    /// The player is seated at the interview while the screen is black; the level is won once the
    /// interview has run.
    /// </summary>
    private IEnumerator interview()
    {
        gamemanager.GetComponent<GameManager>().ImageFade();
        yield return new WaitForSeconds(1f);
        player.transform.position = interviewseat.position;
        player.transform.rotation = interviewseat.rotation;
        gamemanager.GetComponent<GameManager>().lvl2interview(2);
        yield return new WaitForSeconds(5f);
        gamemanager.GetComponent<GameManager>().win = true;
    }
}
