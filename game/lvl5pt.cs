/*
 * Runs a three-button reaction minigame. pt starts ptstart, which fades, hides the GUI and swaps
 * the main camera for ptcam1; it starts the camera cycle after 9 seconds and the first round after
 * 11. Update then drives everything each frame. It ends the game at zero lives
 * (GameManager.damage) or 10 points (GameManager.win), plays interviews at 4 and 8 points, shows
 * lives and score, and restarts star and swapCameras whenever their flags are cleared. Each star
 * round greys one random button and scores whichever of but1 to but3 was pressed last before its
 * check.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class lvl5pt : MonoBehaviour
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
    public Text points;
    public Text Livess;
    public GameObject ptcont;
    /// <summary>
    /// Count of successful rounds; reaching 10 ends the minigame as a win.
    /// </summary>
    private int winstatus;
    private bool firstInterviewPlayed;
    private bool secondInterviewPlayed;
    public AudioSource click;
    public AudioSource wrong;
    /// <summary>
    /// Set by ptstart; from then on Update calls GUIOff every frame until the game ends.
    /// </summary>
    private bool switchoff;

    /// <summary>
    /// Index of the last pressed button, 0 to 2. The value 3 means no press, and since litButton is
    /// never 3, a round with no press is a miss.
    /// </summary>
    private int pressedButton = 3;
    /// <summary>
    /// Each missed round subtracts one, so three misses end the minigame.
    /// </summary>
    private int lives = 3;
    /// <summary>
    /// Starts true so no round begins before ptstart clears it.
    /// </summary>
    private bool holdNextRound = true;
    private bool camchange = true;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Once lives is 0 this branch returns on every later frame, so no new round or camera swap
        // is started.
        if(lives == 0)
        {
            gamemanager.GetComponent<GameManager>().damage = true;
            ptcam1.gameObject.SetActive(false);
            ptcam2.gameObject.SetActive(false);
            gamemanager.GetComponent<GameManager>().MainCamera.SetActive(true);
            ptcont.SetActive(false);
            return;
        }
        // The score stays at 10: the round that reached it still clears holdNextRound, but this
        // return keeps Update from starting another.
        if (winstatus == 10)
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
        // These flags make each interview at 4 and 8 points play only once, even though Update
        // sees the same score on many frames.
        if(winstatus == 4)
        {
            if (firstInterviewPlayed == false)
            {
                gamemanager.GetComponent<GameManager>().lvl2interview(20);
                firstInterviewPlayed = true;
            }
        }

        if (winstatus == 8)
        {
            if (secondInterviewPlayed == false)
            {
                gamemanager.GetComponent<GameManager>().lvl2interview(21);
                secondInterviewPlayed = true;
            }
        }
        Livess.text = lives + "";
        points.text = winstatus + "";
        // holdNextRound false means the previous round has ended. It is set back to true in the
        // same frame, so only one star coroutine runs at a time.
        if (holdNextRound == false)
        {
            StartCoroutine(star());
            gamemanager.GetComponent<GameManager>().GUIOff();
            holdNextRound = true;
        }

        // swapCameras sets camchange back to false when it finishes, so the two cameras keep taking
        // turns every 4 seconds until lives run out.
        if(camchange == false)
        {
            if(lives>0)
            {
                StartCoroutine(swapCameras());
                camchange = true;
            }
        }
    }

    public void pt()
    {
        StartCoroutine(ptstart());
    }

    public IEnumerator ptstart()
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
        player.transform.rotation = Quaternion.identity;
        gamemanager.GetComponent<GameManager>().lvl2interview(10);
        yield return new WaitForSeconds(8f);
        // Cleared 9 seconds after pt is called, so the first swapCameras pass starts now and the
        // first round 2 seconds later.
        camchange = false;
        player.transform.rotation = Quaternion.identity;
        yield return new WaitForSeconds(2f);
        holdNextRound = false;
        gamemanager.GetComponent<GameManager>().st = true;
    }

    public void but1()
    {
        pressedButton = 0;
    }
    public void but2()
    {
        pressedButton = 1;
    }
    public void but3()
    {
        pressedButton = 2;
    }

    /// <summary>
    /// One round. The chosen button is greyed, the player gets 1.5 seconds, and pressedButton is
    /// then compared with the pick.
    /// </summary>
    public IEnumerator star()
    {
        // Integer Random.Range excludes its upper bound, so litButton is 0, 1 or 2, matching but1
        // to but3.
        int litButton = Random.Range(0, 3);
        if(litButton == 0)
        {
            // ColorBlock is a struct, so it is copied, changed and assigned back; assigning to
            // pt1.colors.normalColor directly would not compile.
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
        yield return new WaitForSeconds(1.5f);
        // Only the value at this moment counts, so a later press inside the 1.5 seconds replaces
        // an earlier one. With litButton 1, pressing but1 and then but2 leaves pressedButton at 1
        // and wins the round.
        if (litButton == pressedButton)
        {
            click.Play();
            // All three buttons go back to white, not only the greyed one.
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
            // The pt animator bool is set on a hit and cleared on a miss, and is not reset between
            // rounds.
            playercharacter.SetBool("pt", true);
            winstatus++;
            Debug.Log("win");
            
        }
        else
        {
            wrong.Play();
            lives--;
            playercharacter.SetBool("pt", false);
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
            Debug.Log("loss");
        }
        // Reset before the pause, so a press made during the 0.8 seconds is kept and judged in the
        // next round. Rounds start about 2.3 seconds apart (1.5 + 0.8).
        pressedButton = 3;
        gamemanager.GetComponent<GameManager>().GUIOff();
        // Short pause between rounds before holdNextRound tells Update to start the next one.
        yield return new WaitForSeconds(0.8f);
        gamemanager.GetComponent<GameManager>().GUIOff();
        holdNextRound = false;
    }

    /// <summary>
    /// On the first pass ptcam1 is already active, so it stays on for 8 seconds; after that each
    /// camera shows for 4 seconds in turn.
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
