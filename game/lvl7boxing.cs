/*
 * Runs a timed button-matching round. exer() starts exercise(), which switches to ptcam1, shows
 * the controls, and then releases two flags. Releasing camchange lets Update loop swapCameras(),
 * and releasing holdNextRound lets Update start star() cycles. Each cycle darkens one random
 * button and checks the player's press a second later: a match adds a point to winstatus, and
 * anything else costs a life. Update ends the round as a loss at 0 lives or as a win at 25 points,
 * and it plays interview lines at 15 and 22 points.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class lvl7boxing : MonoBehaviour
{
    public GameObject gamemanager;
    public GameObject player;
    public Animator playercharacter;
    /// <summary>
    /// 4 means no press. It can never equal litButton, which is 0 to 3, so a cycle with no press
    /// counts as a miss.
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
    /// Points scored in this round. When it reaches 25, Update ends the round as a win.
    /// </summary>
    private int winstatus;
    /// <summary>
    /// Each miss removes one life. When lives reach 0, Update ends the round as a loss.
    /// </summary>
    private int lives=3;
    private bool firstInterviewPlayed;
    private bool secondInterviewPlayed;
    public AudioSource click;
    public AudioSource wrong;
    /// <summary>
    /// Set by exercise(). Once true, Update calls GUIOff every frame.
    /// </summary>
    private bool switchoff;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The loss check runs before the win check, and both return early, so once either holds
        // Update starts no further cycles or camera swaps.
        if (lives == 0)
        {
            gamemanager.GetComponent<GameManager>().damage = true;
            ptcam1.gameObject.SetActive(false);
            ptcam2.gameObject.SetActive(false);
            gamemanager.GetComponent<GameManager>().MainCamera.SetActive(true);
            ptcont.SetActive(false);
            return;
        }
        if(winstatus == 25)
        {
            gamemanager.GetComponent<GameManager>().win = true;
            ptcam1.gameObject.SetActive(false);
            ptcam2.gameObject.SetActive(false);
            gamemanager.GetComponent<GameManager>().MainCamera.SetActive(true);
            ptcont.SetActive(false);
            return;
        }
        // Because GUIOff is called every frame after exercise() starts, the GUI stays off for the
        // whole round.
        if (switchoff)
        {
            gamemanager.GetComponent<GameManager>().GUIOff();
        }
        // These flags make each interview line fire once, even though winstatus stays at 15 or
        // 22 across many frames.
        if(winstatus==15 && firstInterviewPlayed ==false)
        {
            gamemanager.GetComponent<GameManager>().lvl2interview(20);
            firstInterviewPlayed = true;
        }
        if (winstatus == 22 && secondInterviewPlayed == false)
        {
            gamemanager.GetComponent<GameManager>().lvl2interview(21);
            secondInterviewPlayed = true;
        }
        // Lives and points are redrawn every frame, so a change made inside star() shows on the
        // next frame.
        Livess.text = lives.ToString();
        points.text = winstatus.ToString();
        // holdNextRound is false only when a cycle has finished, so at most one star() runs at a
        // time. It starts true, so no cycle runs until exercise() clears it.
        if(holdNextRound == false)
        {
            StartCoroutine(star());
            gamemanager.GetComponent<GameManager>().GUIOff();
                holdNextRound = true;
        }
        // The camera swap starts when camchange is false, which happens after exercise() clears it
        // or after swapCameras() finishes. This repeats as an 8-second loop until the round ends.
        if(camchange == false && lives > 0)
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
        // A yaw of 90 degrees turns the player toward +x. The same rotation is set again after the
        // 8-second wait.
        player.transform.rotation = Quaternion.Euler(0, 90, 0);
        gamemanager.GetComponent<GameManager>().lvl2interview(10);
        
        yield return new WaitForSeconds(8);

        camchange = false;
        player.transform.rotation = Quaternion.Euler(0, 90, 0);
        yield return new WaitForSeconds(2f);
        holdNextRound = false;
        // st on GameManager is set at the same moment the first cycle is allowed to start.
        gamemanager.GetComponent<GameManager>().st = true;
    }
    /// <summary>
    /// Buttons map to indices as pt1 = 0 for the kick, pt2 = 1, pt3 = 2 and pt4 = 3, matching
    /// litButton in star().
    /// </summary>
    public void but1()
    {
        // Each press overwrites pressedButton, so only the last press before the check in star()
        // is judged.
        pressedButton = 0;
        // These attack animation bools stay true until the next star() clears them before its
        // input window opens.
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
    /// One cycle: darken the flagged button, allow 1 s for input, score it, reset all buttons to
    /// white, then pause 1.5 s before holdNextRound lets Update start the next cycle.
    /// </summary>
    public IEnumerator star()
    {
        // The integer overload of Random.Range excludes its upper bound, so litButton is 0, 1, 2
        // or 3.
        int litButton = Random.Range(0, 4);
        if (litButton == 0)
        {
            var a = pt1.colors;
            // ColorBlock is a struct, so it is copied, edited and assigned back. Setting the
            // highlighted colour as well keeps the dark grey (75, 75, 75) visible while the
            // pointer hovers.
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
        
        // Clearing the previous cycle's attack bools here means a press during the coming window
        // starts its animation afresh.
        playercharacter.SetBool("punch1", false);
        playercharacter.SetBool("punch2", false);
        playercharacter.SetBool("punch3", false);
        playercharacter.SetBool("kick1", false);
        yield return new WaitForSeconds(1f);
        // Example: if litButton is 2 and the player pressed pt3, pressedButton is 2 and a point is
        // scored. If nothing was pressed, 4 does not match 2 and a life is lost.
        if (litButton == pressedButton)
        {
            click.Play();
            // All four buttons are reset to white rather than only the lit one, which leaves the
            // set uniform for the next cycle.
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
            // Lives go down by exactly 1 per cycle, so from 3 lives the round ends after the third
            // miss.
            lives -= 1;
            wrong.Play();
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
        // Clearing pressedButton means a press is counted only within the cycle in which it was
        // made.
        pressedButton=4;
        gamemanager.GetComponent<GameManager>().GUIOff();
        // The 1 s window plus this 1.5 s pause makes each cycle about 2.5 s long. Reaching 25
        // points therefore takes at least about 62.5 s of cycles.
        yield return new WaitForSeconds(1.5f);
        gamemanager.GetComponent<GameManager>().GUIOff();

        holdNextRound = false;
    }


    /// <summary>
    /// Starting at true keeps swaps off until exercise() clears it, about 9 s after exer().
    /// </summary>
    private bool camchange = true;
    /// <summary>
    /// After the first pass, each camera stays active for about 4 s in turn. ptcam1 shows for 4 s,
    /// then ptcam2 shows until the next call switches back after its own first 4 s wait.
    /// </summary>
    private IEnumerator swapCameras()
    {
        yield return new WaitForSeconds(4f);
        ptcam1.gameObject.SetActive(true);
        ptcam2.gameObject.SetActive(false);
        yield return new WaitForSeconds(4f);
        ptcam2.gameObject.SetActive(true);
        ptcam1.gameObject.SetActive(false);
        // Clearing the flag last lets Update start the next swap only after this one has finished
        // both waits.
        camchange = false;
    }
}
