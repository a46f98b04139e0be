/*
 * Main menu controller whose public methods are button handlers. Most of them play a click sound
 * and then load the level scene, open a store link, quit, or show or hide the exit canvas. On
 * first run, when no SavedQuest key is stored, Start resets saved progress to zero. Pressing
 * Escape opens the exit prompt.
 */
using UnityEngine;
using System.Collections;

public class mainmenu : MonoBehaviour {

    public GameObject startGameCanvas;

    public GameObject selectLevelCanvas;

    public GameObject loadingGameCanvas;

    private float loadingTime;

    public Canvas exitScreen;

    public AudioClip sound_touch;

    AudioSource audio;

    private AudioClip defaultClip;


    void Start()
    {      
        exitScreen.enabled = false;

        // Sets normal game speed, because Time.timeScale is global and carries over between scene
        // loads.
        Time.timeScale = 1f;

        if (!PlayerPrefs.HasKey("SavedQuest"))
        {
            Reset();
        }

    }

    void Play_ButtonClickSound()
    {
        GetComponent<AudioSource>().PlayOneShot(sound_touch, 0.7f);
    }

    IEnumerator waitSeconds()
    {
        yield return new WaitForSeconds(0.1f);
        audio.clip = defaultClip;
        audio.loop = true;
        audio.Play();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Exiitscreen();
        }
    }

    public void PlayLevel()
    {
        ConsoliAds.Instance.ShowInterstitial(0);
        Play_ButtonClickSound();
        Application.LoadLevel("CrazyLevelScene");

    }

    public void Reset()
    {
        Play_ButtonClickSound();
        // failCounter is static on GameManager, so this value holds across scene loads.
        GameManager.failCounter = 1;
        PlayerPrefs.SetInt("LevelKey", 0);
        PlayerPrefs.SetInt("SavedQuest", 0);
        PlayerPrefs.SetInt("TotalScore", 0);
        PlayerPrefs.SetInt("car1", 0);
        PlayerPrefs.SetInt("car2", 0);
        // FreeModeLock is deleted rather than zeroed, so a HasKey check on it reports false
        // afterwards.
        PlayerPrefs.DeleteKey("FreeModeLock");
    }


    public void Exit()
    {
        Play_ButtonClickSound();
        Application.Quit();
    }

    public void Exiitscreen()
    {
        ConsoliAds.Instance.ShowInterstitial(1);
        Play_ButtonClickSound();
        // Both the object and the Canvas are switched on here. noexit only disables the Canvas, so
        // the object stays active for the next open.
        exitScreen.gameObject.SetActive(true);
        exitScreen.enabled = true;
    }

    public void noexit()
    {
        Play_ButtonClickSound();
        
        exitScreen.enabled = false;
    }

    public void Rateus()
    {
        Play_ButtonClickSound();
        Application.OpenURL("market://details?id=" + Adpack.PACKAGE_NAME);
    }

    public void more()
    {
        Play_ButtonClickSound();
        Application.OpenURL(Adpack.MORE_APPS_URL);
    }

    public void fb()
    {
        Play_ButtonClickSound();
    }

    public void twitter()
    {
        Play_ButtonClickSound();
    }

    public void yt()
    {
    }

    public void startGame()
    {
        Application.LoadLevel("CrazylevelScene");
    }

    public void ExitBarOpen()
    {
        

    }


    public void ExitBarClose()
    {
        
    }
}
