/*
 * Runs a target-shooting round. shoot() starts the shme() intro, which ends by switching to
 * shootingcam, enabling touch aiming and the shoot control, and setting targetsOn. From then on,
 * Update schedules flagTarget(), which flags one of four static targets after 1.5 s. BulletScript
 * clears that flag and sets the static hit on impact, and Update converts hit into a point. At 10
 * points Update restores the main camera, disables aiming and hides the shoot control.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class lvl8shooting : MonoBehaviour
{
    public GameObject gamemanager;
    public GameObject player;
    public GameObject playa;
    public Animator character;
    public Camera shootingcam;
    public GameObject arrowsprite1;
    public GameObject arrowsprite2;
    public GameObject arrowsprite3;
    public GameObject arrowsprite4;
    /// <summary>
    /// These static flags are shared with BulletScript. The scheduling rule in Update allows at
    /// most one of them to be true at once.
    /// </summary>
    public static bool target1 = false;
    public static bool target2 = false;
    public static bool target3 = false;
    public static bool target4 = false;
    public GameObject gun;
    /// <summary>
    /// Set by BulletScript and consumed by Update, which adds one point and clears it.
    /// </summary>
    public static bool hit = false;
    public GameObject shoott;
    public Text life;
    private int lifee;
    public Text points;
    private int point;
    /// <summary>
    /// True from the moment flagTarget() is started until it sets a flag, so Update cannot start a
    /// second one in that gap.
    /// </summary>
    bool targetPending = false;
    private bool targetsOn;
    private bool switchoff;


    // Start is called before the first frame update
    void Start()
    {
        // Static fields keep their values beyond this component's lifetime, so they are reset here
        // to start the round with no target and no pending hit.
        lifee = 3;
        point = 0;
        target1 = false;
        target2 = false;
        target3 = false;
        target4 = false;
        hit = false;
    }

    // Update is called once per frame
    void Update()
    {
        points.text = point.ToString();
        // The win check runs before hit is consumed. A hit that brings point to 10 is counted in
        // one frame, and the round ends on the next.
        if (point == 10)
        {
            gamemanager.GetComponent<GameManager>().win = true;
            shootingcam.gameObject.SetActive(false);
            gamemanager.GetComponent<GameManager>().MainCamera.SetActive(true);
            playa.GetComponent<touchhandler>().enabled = false;
            shoott.SetActive(false);
            return;
        }
        if (hit)
        {
            point += 1;
            hit = false;
            
        }
        if (switchoff)
        {
            gamemanager.GetComponent<GameManager>().GUIOff();
        }
        // Each arrow sprite mirrors its target flag, so the arrow for the live target is shown and
        // the rest are hidden.
        if (!target1)
        {
            arrowsprite1.SetActive(false);
        }
        else
        {
            arrowsprite1.SetActive(true);
            gamemanager.GetComponent<GameManager>().GUIOff();
        }
        if (!target2)
        {
            arrowsprite2.SetActive(false);
        }
        else
        {
            arrowsprite2.SetActive(true);
            gamemanager.GetComponent<GameManager>().GUIOff();
        }
        if (!target3)
        {
            arrowsprite3.SetActive(false);
        }
        else
        {
            arrowsprite3.SetActive(true);
            gamemanager.GetComponent<GameManager>().GUIOff();
        }
        if (!target4)
        {
            arrowsprite4.SetActive(false);
        }
        else
        {
            arrowsprite4.SetActive(true);
            gamemanager.GetComponent<GameManager>().GUIOff();
        }


        if (targetsOn)
        {
            gamemanager.GetComponent<GameManager>().GUIOff();
            // A new target is scheduled only when none is flagged and no flagTarget() is
            // pending. As a result, exactly one target is live at a time.
            if (!target1 && !target2 && !target3 && !target4 && !targetPending)
            {
                StartCoroutine(flagTarget());
                targetPending = true;
            }
        }
    }

    public void shoot()
    {
        StartCoroutine(shme());
    }
    /// <summary>
    /// Intro sequence. About 10.8 s after shoot(), the view switches to shootingcam and targetsOn
    /// starts target scheduling. One second later, the GameManager timer is set to 70 and playa's
    /// Animator is disabled.
    /// </summary>
    public IEnumerator shme()
    {

        switchoff = true;
        character.SetBool("run", false);
        character.SetBool("walk", false);

        gamemanager.GetComponent<GameManager>().ImageFade();
        yield return new WaitForSeconds(1f);
        gamemanager.GetComponent<GameManager>().GUIOff();
        player.transform.rotation = Quaternion.identity;
        gamemanager.GetComponent<GameManager>().lvl2interview(10);
        gun.SetActive(true);
        character.SetBool("rifle", true);
        yield return new WaitForSeconds(9);
        gamemanager.GetComponent<GameManager>().ImageFade();
        yield return new WaitForSeconds(0.8f);
        gamemanager.GetComponent<GameManager>().MainCamera.SetActive(false);
        shootingcam.gameObject.SetActive(true);
        // Enabling touchhandler on playa hands camera aiming to touch drags for the rest of the
        // round.
        playa.GetComponent<touchhandler>().enabled = true;
        shoott.SetActive(true);
        targetsOn = true;
        yield return new WaitForSeconds(1);
        gamemanager.GetComponent<GameManager>().timer = 70;
        playa.GetComponent<Animator>().enabled = false;
    }

    

    private IEnumerator flagTarget()
    {
        // The target is chosen before the wait, and its flag only becomes true 1.5 s later.
        int target = Random.Range(0, 4);
        yield return new WaitForSeconds(1.5f);
        
        if (target == 0)
        {
            target1 = true;
        }
        if (target == 1)
        {
            target2 = true;
        }
        if (target == 2)
        {
            target3 = true;
        }
        if (target == 3)
        {
            target4 = true;
        }
        target = 4;
        // Clearing targetPending after a flag is set does not start another target immediately,
        // because the condition in Update also requires all four flags to be false.
        targetPending = false;
    }
}
