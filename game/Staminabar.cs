using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tap-to-run: each tap raises speed by 1 up to 8 and costs 0.05 stamina. Each speed step decays
/// 1.5 s after it was gained. Stamina refills over 8 s when full-empty, and an empty bar counts as
/// damage.
/// </summary>
public class Staminabar : MonoBehaviour
{
    public GameObject gamemanager;
    public Image staminabaar;
    public GameObject playermain;
    
    public GameObject timer;

    public Animator player;
    public Button runn;
    private int speed;

 
    private float waitTime = 8f;
    private bool decayStarted;
    // Start is called before the first frame update
    void Start()
    {
        player.SetBool("run", false);
        GameManager.Run = false;
    }

    // Update is called once per frame
    void Update()
    {

        Debug.Log(speed);
        timer.SetActive(true);

        if(speed == 0)
        {
            tapped = false;
            player.SetBool("run", false);
        }
        else
        {
            player.SetBool("run", true);
        }
        // Speed is in units per second. At speed = 8 the player moves 8 units per second.
        if(speed >0 && speed <= 8)
        {
            playermain.transform.Translate(Vector3.forward * speed * Time.deltaTime);
        }
        if (staminabaar.fillAmount == 0)
        {
            player.SetBool("run", false);
            gamemanager.GetComponent<GameManager>().damage = true;
        }
        if (tapped == true && decayStarted == false)
        {
            StartCoroutine(min());
            decayStarted = true;
        }
        // The bar refills at 1/8 per second, so one tap's 0.05 cost is regained in 0.4 s.
        staminabaar.fillAmount += 1.0f / waitTime * Time.deltaTime;
    }
    private float waitTime1 = 8f;

    bool tapped;
    public void tapcont()
    {
        // The cap at 7 before incrementing keeps speed at 8 or less, matching the move range in
        // Update.
        if (speed <= 7)
        {
            speed += 1;
            tapped = true;
            decayStarted = false;
            staminabaar.fillAmount -= 0.05f;
        }
    }

    public IEnumerator min()
    {
        yield return new WaitForSeconds(1.5f);
        tapped = false;
        speed -= 1;
    }
}
