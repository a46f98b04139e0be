/*
 * Reacts to the player's trigger collisions by tag and drives the shared GameManager. Hazards
 * change animations, cameras and controls, and pickups add time. Checkpoints and guide triggers
 * call per-level components, and the finish line ends the level. Most handlers destroy or hide the
 * trigger so it fires once, then switch on a child of the current level object, levels[GM.Level -
 * 1]. A private counter decides what each checkpoint in turn does, and the failed flag links the
 * fail trigger to Update.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Person : MonoBehaviour
{
    public Animator anim;
    public GameManager GM;
    public GameObject lvl2interview;
    public GameObject lvl3race;
    public GameObject lvl4obs;
    public GameObject lvl5pt;
    public GameObject lvl6exercise;
    public GameObject lvl7boxing;
    public GameObject lvl8shooting;
    public GameObject lvl9boxing;
    public GameObject lvl10ending;
    /// <summary>
    /// Set by a fail trigger and never cleared here, so once true Update reapplies the constraints
    /// every frame.
    /// </summary>
    bool failed;
    public GameObject register;
    public GameObject player;
    /// <summary>
    /// Counts the checkpoints this instance has passed in levels 3 to 10. It starts at 0 and
    /// nothing here resets it.
    /// </summary>
    int checkpointnumber;

    // Start is called before the first frame update
    void Start()
    {
        // Replaces any Animator assigned in the Inspector with this object's own Animator, which
        // the finish-line handler uses.
        anim = GetComponent<Animator>();
        failed = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (failed)
        {
            // Acts on the Rigidbody that the fail handler adds to the active character child,
            // gameplay.count. Only Y and Z position are locked, so the body can still move along X
            // and rotate.
            GM.Character.transform.GetChild(gameplay.count).gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ;
        }
    }


    /// <summary>
    /// While inside a sit or bike seat trigger, this stores the trigger in GM.temp on every physics
    /// step; leaving the trigger does not clear it.
    /// </summary>
    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.CompareTag("sit"))
        {
            GM.temp = other.gameObject;
           
        }
        if (other.gameObject.CompareTag("SitOnBike"))
        {
            GM.temp = other.gameObject;
        }
    }

    private void OnTriggerExit(Collider other)
    {

        if (other.gameObject.CompareTag("sit"))
        {
        }
        if (other.gameObject.CompareTag("SitOnBike"))
        {
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Water"))
        {
            // The hang pose goes to the active child's animator, not to anim. The camera loses its
            // target so it stops following.
            GM.Character.transform.GetChild(gameplay.count).gameObject.GetComponent<Animator>().SetBool("walk", false);
            GM.Character.transform.GetChild(gameplay.count).gameObject.GetComponent<Animator>().SetBool("run", false);
            GM.Character.transform.GetChild(gameplay.count).gameObject.GetComponent<Animator>().SetBool("hang", true);
            GM.MainCamera.GetComponent<VehicleCamera>().target = null;


            GM.damage = true;

        }
        if (other.gameObject.CompareTag("MoreTime"))
        {

            GM.timer += 10;
            Destroy(other.gameObject);
            // With GM.Level 1 this is levels[0]; child 1 of its first child is switched on after
            // this pickup and after the other one-shot triggers.
            GM.levels[GM.Level - 1].transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(true);

        }
        if (other.gameObject.CompareTag("fall"))
        {
            GM.JoyStick.SetActive(false);
            GM.RunFast.SetActive(false);
            // Disabling the trigger stops it from firing again while the fall plays.
            other.gameObject.SetActive(false);
            GM.Character.GetComponent<MyCharacter>().failCam.SetActive(true);
            GM.MainCamera.SetActive(false);
            GM.Character.transform.GetChild(gameplay.count).gameObject.GetComponent<Animator>().Play("RM_falling_down");
            // Slows the game to one fifth speed, so scaled waits such as LevelUp's also stretch
            // fivefold: 2 s becomes 10 s of real time.
            Time.timeScale = 0.2f;
        }

        if (other.gameObject.CompareTag("fail"))
        {
            GM.Character.GetComponent<MyCharacter>().failParticle.SetActive(true);
            other.gameObject.SetActive(false);
            // The Rigidbody has to exist before failed is set, because Update reads it on the next
            // frame.
            GM.Character.transform.GetChild(gameplay.count).gameObject.AddComponent<Rigidbody>();
            failed = true;
            GM.JoyStick.SetActive(false);
            GM.RunFast.SetActive(false);

        }
        // Levels 3 to 9 each call their own component through the field assigned for that level.
        // Levels 1, 2 and 10 get only the shared cleanup below.
        if (other.gameObject.CompareTag("Uncle"))
        {
            if (GM.Level == 3)
            {
                lvl3race.GetComponent<lvl3race>().racee();
            }
            if (GM.Level == 4)
            {
                lvl4obs.GetComponent<lvl4obstacle>().Obstacle();
            }
            if (GM.Level == 5)
            {
                lvl5pt.GetComponent<lvl5pt>().pt();
            }
            if (GM.Level == 6)
            {
                lvl6exercise.GetComponent<lvl6exercise>().exer();
            }
            if (GM.Level == 7)
            {
                lvl7boxing.GetComponent<lvl7boxing>().exer();
            }
            if (GM.Level == 8)
            {
                lvl8shooting.GetComponent<lvl8shooting>().shoot();
            }
            if (GM.Level == 9)
            {
                lvl9boxing.GetComponent<lvl9boxing>().exer();
            }
            if (GM.Level == 10)
            {

            }
            Destroy(other.gameObject);
            GM.levels[GM.Level - 1].transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(true);

        }
        // The code branches first on level, then on the counter, so a checkpoint's effect depends
        // on how many came before it.
        if (other.gameObject.CompareTag("CheckPoint"))
        {
            // In level 3 the first checkpoint does nothing and the second to fifth call
            // GM.lvl2interview with 1 to 4. The third and fourth also add 5 to the timer, and any
            // later checkpoints only count.
            if (GM.Level == 3)
            {
                if (checkpointnumber == 0)
                {

                }

                else if (checkpointnumber == 1)
                {
                    GM.lvl2interview(1);
                }

                else if (checkpointnumber == 2)
                {
                    GM.lvl2interview(2);
                    GM.timer += 5;
                }

                else if (checkpointnumber == 3)
                {
                    GM.lvl2interview(3);
                    GM.timer += 5;
                }

                else if (checkpointnumber == 4)
                {
                    GM.lvl2interview(4);
                }
                checkpointnumber++;
            }
            // Level 4 repeats level 3 but adds the time before the call instead of after it.
            if (GM.Level == 4)
            {
                if (checkpointnumber == 0)
                {

                }

                else if (checkpointnumber == 1)
                {
                    GM.lvl2interview(1);
                }

                else if (checkpointnumber == 2)
                {
                    GM.timer += 5;
                    GM.lvl2interview(2);
                }

                else if (checkpointnumber == 3)
                {
                    GM.timer += 5;
                    GM.lvl2interview(3);
                }

                else if (checkpointnumber == 4)
                {
                    GM.lvl2interview(4);
                }
                checkpointnumber++;
            }
            // Levels 5 to 9 act only on the third checkpoint (counter 2): they turn the player to
            // a fixed yaw, then call GM.lvl2interview(2).
            if (GM.Level == 5)
            {
                if (checkpointnumber == 0)
                {

                }

                else if (checkpointnumber == 1)
                {

                }

                else if (checkpointnumber == 2)
                {
                    player.transform.rotation = Quaternion.Euler(0, 90, 0);
                    GM.lvl2interview(2);
                }
                checkpointnumber++;
            }
            if (GM.Level == 6)
            {
                if (checkpointnumber == 0)
                {

                }

                else if (checkpointnumber == 1)
                {

                }

                else if (checkpointnumber == 2)
                {
                    player.transform.rotation = Quaternion.Euler(0, -90, 0);
                    GM.lvl2interview(2);
                }
                checkpointnumber++;
            }
            if (GM.Level == 7)
            {
                if (checkpointnumber == 0)
                {

                }

                else if (checkpointnumber == 1)
                {

                }

                else if (checkpointnumber == 2)
                {
                    player.transform.rotation = Quaternion.Euler(0, -90, 0);
                    GM.lvl2interview(2);
                }
                checkpointnumber++;
            }
            if (GM.Level == 8)
            {
                if (checkpointnumber == 0)
                {

                }

                else if (checkpointnumber == 1)
                {

                }
                else if (checkpointnumber == 2)
                {
                    player.transform.rotation = Quaternion.identity;
                    GM.lvl2interview(2);
                }
                checkpointnumber++;
            }
            if (GM.Level == 9)
            {
                if (checkpointnumber == 0)
                {

                }

                else if (checkpointnumber == 1)
                {

                }

                else if (checkpointnumber == 2)
                {
                    player.transform.rotation = Quaternion.Euler(0, -90, 0);
                    GM.lvl2interview(2);
                }
                checkpointnumber++;
            }
            // Level 10 adds a fourth-checkpoint step that calls the level 10 ending component.
            if (GM.Level == 10)
            {
                if (checkpointnumber == 0)
                {

                }

                else if (checkpointnumber == 1)
                {

                }

                else if (checkpointnumber == 2)
                {
                    player.transform.rotation = Quaternion.Euler(0, 90, 0);
                    GM.lvl2interview(2);
                }
                else if (checkpointnumber == 3)
                {
                    lvl10ending.GetComponent<lvl10ending>().end();
                }
                checkpointnumber++;
            }


            // Runs for every level, including 1 and 2, where the counter is left unchanged.
            Destroy(other.gameObject);
            GM.levels[GM.Level - 1].transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(true);
        }

        if (other.gameObject.CompareTag("register"))
        {

            register.GetComponent<level1regestration>().openregistration();
            Destroy(other.gameObject);

        }

        // Unlike register, this also switches on the same level child as the other one-shot
        // triggers.
        if (other.gameObject.CompareTag("interview1"))
        {
            register.GetComponent<level1regestration>().changepos();

            Destroy(other.gameObject);
            GM.levels[GM.Level - 1].transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(true);

        }
        if (other.gameObject.CompareTag("interview2"))
        {
            lvl2interview.GetComponent<lvl2interview>().interview();
            Destroy(other.gameObject);
        }


        // Stops the clock and input, then hands off to LevelUp. The trigger is hidden so a second
        // pass cannot restart this.
        if (other.gameObject.CompareTag("finishLine"))
        {

            GM.stopTime = true;
            other.gameObject.SetActive(false);
            anim.SetBool("walk", false);
            anim.SetBool("run", false);
            GM.JoyStick.SetActive(false);
            GM.GUIOff();
            GM.st = true;
            StartCoroutine(LevelUp());
        }
    }
    /// <summary>
    /// Delays setting GM.win by 2 seconds of scaled time after the finish line.
    /// </summary>
    IEnumerator LevelUp()
    {
        yield return new WaitForSeconds(2f);
        GM.win = true;
    }
}
