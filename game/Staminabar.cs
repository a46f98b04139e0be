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
    private int go;

 
    private float waitTime = 8f;
    private bool a;
    // Start is called before the first frame update
    void Start()
    {
        player.SetBool("run", false);
        GameManager.Run = false;
    }

    // Update is called once per frame
    void Update()
    {

        Debug.Log(go);
        timer.SetActive(true);

        if(go == 0)
        {
            startt = false;
            player.SetBool("run", false);
        }
        else
        {
            player.SetBool("run", true);
        }
        // Speed is in units per second. At go = 8 the player moves 8 units per second.
        if(go >0 && go <= 8)
        {
            playermain.transform.Translate(Vector3.forward * go * Time.deltaTime);
        }
        if (staminabaar.fillAmount == 0)
        {
            player.SetBool("run", false);
            gamemanager.GetComponent<GameManager>().damage = true;
        }
        if (startt == true && a == false)
        {
            StartCoroutine(min());
            a = true;
        }
        // The bar refills at 1/8 per second, so one tap's 0.05 cost is regained in 0.4 s.
        staminabaar.fillAmount += 1.0f / waitTime * Time.deltaTime;
    }
    private float waitTime1 = 8f;

    bool startt;
    public void tapcont()
    {
        // The cap at 7 before incrementing keeps go at 8 or less, matching the move range in
        // Update.
        if (go <= 7)
        {
            go += 1;
            startt = true;
            a = false;
            staminabaar.fillAmount -= 0.05f;
        }
    }

    public IEnumerator min()
    {
        yield return new WaitForSeconds(1.5f);
        startt = false;
        go -= 1;
    }
}
