using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level scene's manager: starts the saved level, runs its timer, and ends the level once,
/// on win or on damage.
/// </summary>
public class GameManager : MonoBehaviour
{
    public GameObject MainCamera;
    /// <summary>
    /// One object a level; Level is 1-based, so levels[Level - 1] is the current one.
    /// </summary>
    public GameObject[] levels;
    public int Level;
    public GameObject Character;
    public GameObject JoyStick;
    public GameObject RunFast;
    /// <summary>
    /// The last sit or bike object the player touched.
    /// </summary>
    public GameObject temp;
    /// <summary>
    /// Seconds left, counted down while above 0 and stopTime is not set; reaching 0 fails the
    /// level.
    /// </summary>
    public float timer;
    public bool stopTime;
    public bool win;
    public bool damage;
    public bool st;
    public static bool Run;
    public static bool lvl3;
    public static int failCounter;

    public CutScenes cutScenes;
    public Image fadeImage;
    public Text timerText;
    public GameObject instructions;
    public GameObject levelComplete;
    public GameObject levelFailed;
    /// <summary>
    /// The interview object; its Animator plays the line set in the integer "step".
    /// </summary>
    public Animator interview;
    private bool ended;

    void Start()
    {
        // mainmenu's Reset saves 0 for the first level.
        Level = PlayerPrefs.GetInt("LevelKey") + 1;
        levels[Level - 1].SetActive(true);
        if (Level == 3)
        {
            cutScenes.CutScene3();
        }
        else if (Level == 4)
        {
            cutScenes.CutScene4();
        }
        else if (Level == 7)
        {
            cutScenes.CutScene7();
        }
        else
        {
            Instructions();
        }
    }

    void Update()
    {
        if (timer > 0 && !stopTime)
        {
            timer -= Time.deltaTime;
            if (timer <= 0)
            {
                timer = 0;
                damage = true;
            }
            timerText.text = Mathf.CeilToInt(timer).ToString();
        }
        // The level ends once: whichever of win and damage comes first shows its panel.
        if (ended)
        {
            return;
        }
        if (win)
        {
            ended = true;
            GUIOff();
            levelComplete.SetActive(true);
            nextLevel();
        }
        else if (damage)
        {
            ended = true;
            GUIOff();
            levelFailed.SetActive(true);
        }
    }

    /// <summary>
    /// Fades the screen to black over one second and back over the next; callers switch cameras
    /// and move the player during the black.
    /// </summary>
    public void ImageFade()
    {
        StartCoroutine(Fade());
    }

    IEnumerator Fade()
    {
        fadeImage.gameObject.SetActive(true);
        for (float alpha = 0; alpha < 1; alpha += Time.deltaTime)
        {
            fadeImage.color = new Color(0, 0, 0, alpha);
            yield return null;
        }
        for (float alpha = 1; alpha > 0; alpha -= Time.deltaTime)
        {
            fadeImage.color = new Color(0, 0, 0, alpha);
            yield return null;
        }
        fadeImage.gameObject.SetActive(false);
    }

    public void Instructions()
    {
        instructions.SetActive(true);
        JoyStick.SetActive(true);
        RunFast.SetActive(true);
    }

    public void GUIOff()
    {
        JoyStick.SetActive(false);
        RunFast.SetActive(false);
        instructions.SetActive(false);
    }

    public void lvl2interview(int step)
    {
        interview.gameObject.SetActive(true);
        interview.SetInteger("step", step);
    }

    /// <summary>
    /// Saves the level after this one; after the last level the saved level stays on it.
    /// </summary>
    public void nextLevel()
    {
        PlayerPrefs.SetInt("LevelKey", Mathf.Min(Level, levels.Length - 1));
    }
}
