/*
 * Runs a timed button-matching round. exer() starts exercise(), which switches to ptcam1, shows
 * the controls, and then releases camchange for looping camera swaps and holdNextRound for star()
 * cycles. Each cycle darkens one random button and, 0.8 s later, compares it with the last button
 * pressed: a match adds a point, and anything else costs a life. Update ends the round as a loss
 * at 0 lives or as a win at 25 points, and it plays interview lines at 15 and 22 points.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class lvl9boxing : MonoBehaviour
{
    public GameObject gamemanager;
    public GameObject player;
    public Animator playercharacter;
    /// <summary>
    /// 4 means no press. It never matches a lit index of 0 to 3, so a cycle without a press is
    /// scored as a miss.
    /// </summary>
    private int pressedButton = 4;
    public Camera ptcam1;
    public Camera ptcam2;
    public Button pt1;
    public Button pt2;
    public Button pt3;
    public Button pt4;
    public Text points;
    public Text Livess;
    public GameObject ptcont;
    /// <summary>
    /// Points scored. Reaching 25 makes Update end the round as a win.
    /// </summary>
    private int winstatus;
    /// <summary>
    /// Each miss removes one life, so from 3 the round is lost on the third miss.
    /// </summary>
    private int lives = 3;
    private bool firstInterviewPlayed;
    private bool secondInterviewPlayed;
    public AudioSource click;
    public AudioSource wrong;
    /// <summary>
    /// Set by exercise(). While true, Update calls GUIOff every frame.
    /// </summary>
    private bool switchoff;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Both end checks return early, with loss checked first, so after either one Update starts
        // no new cycle or camera swap.
        if (lives == 0)
        {
            gamemanager.GetComponent<GameManager>().damage = true;
            ptcam1.gameObject.SetActive(false);
            ptcam2.gameObject.SetActive(false);
            gamemanager.GetComponent<GameManager>().MainCamera.SetActive(true);
            ptcont.SetActive(false);
            return;
        }
        if (winstatus == 25)
        {
            gamemanager.GetComponent<GameManager>().win = true;
            ptcam1.gameObject.SetActive(false);
            ptcam2.gameObject.SetActive(false);
            gamemanager.GetComponent<GameManager>().MainCamera.SetActive(true);
            ptcont.SetActive(false);
            return;
        }
        if (switchoff)
        {
            gamemanager.GetComponent<GameManager>().GUIOff();
        }
        // These flags keep each interview line to a single trigger while winstatus sits at 15
        // or 22.
        if (winstatus == 15 && firstInterviewPlayed == false)
        {
            gamemanager.GetComponent<GameManager>().lvl2interview(20);
            firstInterviewPlayed = true;
        }
        if (winstatus == 22 && secondInterviewPlayed == false)
        {
            gamemanager.GetComponent<GameManager>().lvl2interview(21);
            secondInterviewPlayed = true;
        }
        Livess.text = lives.ToString();
        points.text = winstatus.ToString();
        // holdNextRound is false only between cycles, so at most one star() runs at a time. Its
        // initial true holds cycles back until exercise() ends.
        if (holdNextRound == false)
        {
            StartCoroutine(star());
            gamemanager.GetComponent<GameManager>().GUIOff();
            holdNextRound = true;
        }
        // A new swap starts only once camchange is false and lives remain. This first happens when
        // exercise() clears it, and after that each time swapCameras() finishes.
        if (camchange == false && lives > 0)
        {
            StartCoroutine(swapCameras());
            camchange = true;
        }
    }
    public void exer()
    {
        StartCoroutine(exercise());
    }
    public IEnumerator exercise()
    {
        switchoff = true;
        gamemanager.GetComponent<GameManager>().ImageFade();
        playercharacter.SetBool("run", false);
        playercharacter.SetBool("walk", false);
        yield return new WaitForSeconds(1f);
        ptcont.SetActive(true);
        gamemanager.GetComponent<GameManager>().GUIOff();
        gamemanager.GetComponent<GameManager>().MainCamera.SetActive(false);
        ptcam1.gameObject.SetActive(true);
        player.transform.rotation = Quaternion.Euler(0, 90, 0);
        gamemanager.GetComponent<GameManager>().lvl2interview(10);

        yield return new WaitForSeconds(8.5f);

        camchange = false;
        player.transform.rotation = Quaternion.Euler(0, 90, 0);
        // The 2 s gap lets the first camera swap begin before the first button cycle.
        yield return new WaitForSeconds(2f);
        holdNextRound = false;
        gamemanager.GetComponent<GameManager>().st = true;
    }
    /// <summary>
    /// Button indices are pt1 = 0, pt2 = 1, pt3 = 2 and pt4 = 3, matching litButton in star(). Each
    /// handler also starts its attack animation.
    /// </summary>
    public void but1()
    {
        // A later press in the same window overwrites an earlier one, so only the last press is
        // scored.
        pressedButton = 0;
        playercharacter.SetBool("kick1", true);
    }
    public void but2()
    {
        pressedButton = 1;
        playercharacter.SetBool("punch2", true);
    }
    public void but3()
    {
        pressedButton = 2;
        playercharacter.SetBool("punch3", true);
    }
    public void but4()
    {
        pressedButton = 3;
        playercharacter.SetBool("punch1", true);
    }
    bool holdNextRound = true;
    /// <summary>
    /// One cycle: darken one random button, wait 0.8 s for input, score the last press, reset all
    /// four buttons to white, then pause 1.5 s before Update may start the next cycle.
    /// </summary>
    public IEnumerator star()
    {
        // Random.Range with integer arguments excludes the upper bound, giving 0 to 3.
        int litButton = Random.Range(0, 4);
        if (litButton == 0)
        {
            var a = pt1.colors;
            // ColorBlock is a struct, so the copy is edited and assigned back. Setting the
            // highlighted colour too keeps the dark grey visible under the pointer.
            a.normalColor = new Color32(75, 75, 75, 255);
            a.highlightedColor = new Color32(75, 75, 75, 255);
            pt1.colors = a;
        }
        if (litButton == 1)
        {
            var a = pt2.colors;
            a.normalColor = new Color32(75, 75, 75, 255);
            a.highlightedColor = new Color32(75, 75, 75, 255);
            pt2.colors = a;
        }
        if (litButton == 2)
        {
            var a = pt3.colors;
            a.normalColor = new Color32(75, 75, 75, 255);
            a.highlightedColor = new Color32(75, 75, 75, 255);
            pt3.colors = a;
        }
        if (litButton == 3)
        {
            var a = pt4.colors;
            a.normalColor = new Color32(75, 75, 75, 255);
            a.highlightedColor = new Color32(75, 75, 75, 255);
            pt4.colors = a;
        }

        // Clearing last cycle's attack bools lets a press in this window trigger its animation
        // again.
        playercharacter.SetBool("punch1", false);
        playercharacter.SetBool("punch2", false);
        playercharacter.SetBool("punch3", false);
        playercharacter.SetBool("kick1", false);
        yield return new WaitForSeconds(0.8f);
        // Example: a lit index of 1 with pt2 pressed gives pressedButton 1, which scores a point.
        // A press on pt4 gives 3, which costs a life.
        if (litButton == pressedButton)
        {
            click.Play();
            // All four buttons return to white, so only the next cycle's choice is dark.
            var a = pt1.colors;
            a.normalColor = new Color32(255, 255, 255, 255);
            a.highlightedColor = new Color32(255, 255, 255, 255);
            pt1.colors = a;
            var b = pt2.colors;
            b.normalColor = new Color32(255, 255, 255, 255);
            b.highlightedColor = new Color32(255, 255, 255, 255);
            pt2.colors = b;

            var c = pt3.colors;
            c.normalColor = new Color32(255, 255, 255, 255);
            c.highlightedColor = new Color32(255, 255, 255, 255);
            pt3.colors = c;
            var d = pt4.colors;
            d.normalColor = new Color32(255, 255, 255, 255);
            d.highlightedColor = new Color32(255, 255, 255, 255);
            pt4.colors = d;
            winstatus += 1;
            Debug.Log("win");
        }
        else
        {
            wrong.Play();
            lives -= 1;
            var a = pt1.colors;
            a.normalColor = new Color32(255, 255, 255, 255);
            a.highlightedColor = new Color32(255, 255, 255, 255);
            pt1.colors = a;
            var b = pt2.colors;
            b.normalColor = new Color32(255, 255, 255, 255);
            b.highlightedColor = new Color32(255, 255, 255, 255);
            pt2.colors = b;

            var c = pt3.colors;
            c.normalColor = new Color32(255, 255, 255, 255);
            c.highlightedColor = new Color32(255, 255, 255, 255);
            pt3.colors = c;
            var d = pt4.colors;
            d.normalColor = new Color32(255, 255, 255, 255);
            d.highlightedColor = new Color32(255, 255, 255, 255);
            pt4.colors = d;
            Debug.Log("loss");
        }
        // Clearing pressedButton makes a press count only within its own cycle.
        pressedButton = 4;
        // Together with the 0.8 s window, each cycle lasts about 2.3 s, so 25 points need at least
        // about 57.5 s of cycles.
        yield return new WaitForSeconds(1.5f);

        holdNextRound = false;
    }


    /// <summary>
    /// Starting true prevents camera swaps until exercise() clears the flag.
    /// </summary>
    private bool camchange = true;
    /// <summary>
    /// Waits 4 s and shows ptcam1, waits 4 s more and shows ptcam2, then clears camchange so Update
    /// starts the next pass. After the first pass, the two cameras alternate every 4 s.
    /// </summary>
    private IEnumerator swapCameras()
    {
        yield return new WaitForSeconds(4f);
        ptcam1.gameObject.SetActive(true);
        ptcam2.gameObject.SetActive(false);
        yield return new WaitForSeconds(4f);
        ptcam2.gameObject.SetActive(true);
        ptcam1.gameObject.SetActive(false);
        camchange = false;
    }
}
