/*
 * Runs a four-button reaction minigame. exer starts exercise, which fades, hides the GUI, turns
 * the player to 90 degrees and swaps the main camera for ptcam1; it starts the camera cycle after
 * 9 seconds and the first round after 11. Update ends the game at zero lives (GameManager.damage)
 * or 20 points (GameManager.win), plays interviews once each at 10 and 15 points, shows lives and
 * score, and restarts star and swapCameras when their flags clear. Each button handler records its
 * index and sets an animator bool, which star clears at the start of the next round.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class lvl6exercise : MonoBehaviour
{
    // Start is called before the first frame update
    public GameObject gamemanager;
    public GameObject player;
    public Animator playercharacter;
    public Camera ptcam1;
    public Camera ptcam2;
    public Button pt1;
    public Button pt2;
    public Button pt3;
    public Button pt4;
    public Text points;
    public Text Livess;
    /// <summary>
    /// Object whose local position and rotation undoRootMotion resets one second after but1.
    /// </summary>
    public GameObject playerr;
    public GameObject ptcont;
    private int winstatus;
    private bool firstInterviewPlayed;
    private bool secondInterviewPlayed;
    public AudioSource click;
    public AudioSource wrong;
    /// <summary>
    /// Set by exercise; afterwards Update calls GUIOff every frame until the game ends.
    /// </summary>
    private bool switchoff;

    /// <summary>
    /// Index of the last pressed button, 0 to 3. The value 4 means no press and never equals
    /// litButton, so a round with no press is lost.
    /// </summary>
    private int pressedButton = 4;
    /// <summary>
    /// After three misses Update sees 0 and returns early from then on, starting no new rounds or
    /// camera swaps.
    /// </summary>
    private int lives = 3;
    /// <summary>
    /// Starts true so rounds wait until exercise clears it, 11 seconds after exer is called.
    /// </summary>
    private bool holdNextRound = true;
    private bool camchange = true;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (lives == 0)
        {
            ptcam1.gameObject.SetActive(false);
            ptcam2.gameObject.SetActive(false);
            gamemanager.GetComponent<GameManager>().damage = true;
            gamemanager.GetComponent<GameManager>().MainCamera.SetActive(true);
            ptcont.SetActive(false);
            return;
        }

        // Score cannot pass 20: the round that reaches it still clears holdNextRound, but this
        // return keeps Update from starting another.
        if (winstatus == 20)
        {
            ptcam1.gameObject.SetActive(false);
            ptcam2.gameObject.SetActive(false);
            gamemanager.GetComponent<GameManager>().win = true;
            gamemanager.GetComponent<GameManager>().MainCamera.SetActive(true);
            ptcont.SetActive(false);
            return;
        }
        if (switchoff)
        {
            gamemanager.GetComponent<GameManager>().GUIOff();
        }
        // The flags make each interview play once even though the score stays at 10 or 15 for many
        // frames.
        if (winstatus == 10)
        {
            if (firstInterviewPlayed == false)
            {
                gamemanager.GetComponent<GameManager>().lvl2interview(20);
                firstInterviewPlayed = true;
            }
        }

        if (winstatus == 15)
        {
            if (secondInterviewPlayed == false)
            {
                gamemanager.GetComponent<GameManager>().lvl2interview(21);
                secondInterviewPlayed = true;
            }
        }
        Livess.text = lives + "";
        points.text = winstatus + "";
        // Runs one round at a time: holdNextRound is cleared only at the end of star.
        if (holdNextRound == false)
        {
            StartCoroutine(star());
            gamemanager.GetComponent<GameManager>().GUIOff();
            holdNextRound = true;
        }

        if (camchange == false)
        {
            if (lives > 0)
            {
                StartCoroutine(swapCameras());
                camchange = true;
            }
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
        yield return new WaitForSeconds(8f);
        // Cleared at 9 seconds, which starts the first swapCameras pass; holdNextRound follows 2
        // seconds later.
        camchange = false;
        player.transform.rotation = Quaternion.Euler(0, 90, 0);
        yield return new WaitForSeconds(2f);
        holdNextRound = false;
        gamemanager.GetComponent<GameManager>().st = true;
    }

    public void but1()
    {
        pressedButton = 0;
        // Root motion lets the pt1 animation move the character until undoRootMotion turns it off
        // a second later. Two presses within that second start two undo coroutines, and the first
        // to finish turns root motion off.
        playercharacter.applyRootMotion = true;
        playercharacter.SetBool("pt1", true);
        StartCoroutine(undoRootMotion());
    }
    public void but2()
    {
        // Unlike but1, these handlers leave root motion alone; their bools stay set until the next
        // star clears them.
        playercharacter.SetBool("pp2", true);
        pressedButton = 1;
    }
    public void but3()
    {
        playercharacter.SetBool("pp3", true);
        pressedButton = 2;
    }

    public void but4()
    {
        playercharacter.SetBool("pp4", true);
        pressedButton = 3;
    }

    public IEnumerator star()
    {
        // Integer Random.Range excludes its upper bound, so litButton is 0 to 3, one per button.
        int litButton = Random.Range(0, 4);
        if (litButton == 0)
        {
            // ColorBlock is a struct, so it is copied, changed and assigned back.
            ColorBlock cc = pt1.colors;
            cc.normalColor = new Color32(75, 75, 75, 255);
            cc.highlightedColor = new Color32(75, 75, 75, 255);
            pt1.colors = cc;
        }

        if (litButton == 1)
        {
            ColorBlock cc = pt2.colors;
            cc.normalColor = new Color32(75, 75, 75, 255);
            cc.highlightedColor = new Color32(75, 75, 75, 255);
            pt2.colors = cc;
        }

        if (litButton == 2)
        {
            ColorBlock cc = pt3.colors;
            cc.normalColor = new Color32(75, 75, 75, 255);
            cc.highlightedColor = new Color32(75, 75, 75, 255);
            pt3.colors = cc;
        }

        if (litButton == 3)
        {
            ColorBlock cc = pt4.colors;
            cc.normalColor = new Color32(75, 75, 75, 255);
            cc.highlightedColor = new Color32(75, 75, 75, 255);
            pt4.colors = cc;
        }
        // Clears the bools from the previous press before this round's wait; a press during the
        // round sets one again.
        playercharacter.SetBool("pt1", false);
        playercharacter.SetBool("pp2", false);
        playercharacter.SetBool("pp3", false);
        playercharacter.SetBool("pp4", false);
        yield return new WaitForSeconds(1.2f);
        // Compared once after 1.2 seconds, so the last press wins. With litButton 2, pressing but2
        // and then but3 scores a hit.
        if (litButton == pressedButton)
        {
            click.Play();
            ColorBlock cc1 = pt1.colors;
            cc1.normalColor = new Color32(255, 255, 255, 255);
            cc1.highlightedColor = new Color32(255, 255, 255, 255);
            pt1.colors = cc1;
            ColorBlock cc2 = pt2.colors;
            cc2.normalColor = new Color32(255, 255, 255, 255);
            cc2.highlightedColor = new Color32(255, 255, 255, 255);
            pt2.colors = cc2;
            ColorBlock cc3 = pt3.colors;
            cc3.normalColor = new Color32(255, 255, 255, 255);
            cc3.highlightedColor = new Color32(255, 255, 255, 255);
            pt3.colors = cc3;
            ColorBlock cc4 = pt4.colors;
            cc4.normalColor = new Color32(255, 255, 255, 255);
            cc4.highlightedColor = new Color32(255, 255, 255, 255);
            pt4.colors = cc4;
            winstatus++;
            Debug.Log("win");
            
        }
        else
        {
            wrong.Play();
            lives--;
            ColorBlock cc1 = pt1.colors;
            cc1.normalColor = new Color32(255, 255, 255, 255);
            cc1.highlightedColor = new Color32(255, 255, 255, 255);
            pt1.colors = cc1;
            ColorBlock cc2 = pt2.colors;
            cc2.normalColor = new Color32(255, 255, 255, 255);
            cc2.highlightedColor = new Color32(255, 255, 255, 255);
            pt2.colors = cc2;
            ColorBlock cc3 = pt3.colors;
            cc3.normalColor = new Color32(255, 255, 255, 255);
            cc3.highlightedColor = new Color32(255, 255, 255, 255);
            pt3.colors = cc3;
            ColorBlock cc4 = pt4.colors;
            cc4.normalColor = new Color32(255, 255, 255, 255);
            cc4.highlightedColor = new Color32(255, 255, 255, 255);
            pt4.colors = cc4;
            Debug.Log("loss");
        }
        // Reset before the 1.5-second pause, so a press made during the pause is judged in the
        // next round. Rounds start about 2.7 seconds apart (1.2 + 1.5).
        pressedButton = 4;
        yield return new WaitForSeconds(1.5f);
        holdNextRound = false;
    }

    /// <summary>
    /// ptcam1 is already active on the first pass, so it shows for 8 seconds; later passes
    /// alternate the cameras every 4 seconds. Clearing camchange at the end lets Update start the
    /// next pass.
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

    private IEnumerator undoRootMotion()
    {
        yield return new WaitForSeconds(1.0f);
        playercharacter.applyRootMotion = false;
        // Puts playerr back at its parent's origin with no local rotation, whatever the animation
        // left behind.
        playerr.transform.localRotation = Quaternion.identity;
        playerr.transform.localPosition = Vector3.zero;
    }

}
