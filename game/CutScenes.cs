/*
 * Plays timed cutscenes on the shared GameManager. Each public CutScene method hides the main
 * camera and starts a coroutine. After a fixed wait the coroutine calls ImageFade, waits one more
 * second, turns the main camera back on and calls Instructions.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CutScenes : MonoBehaviour
{
    public GameManager GM;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Scenes 3 and 4 run the same sequence. The cutscene object is the first child of the current
    /// level object, found through the 1-based GM.Level.
    /// </summary>
    public void CutScene3()
    {
        GM.MainCamera.SetActive(false);
        StartCoroutine(Performing3());

    }
    IEnumerator Performing3()
    {
        GM.levels[GM.Level - 1].transform.GetChild(0).gameObject.SetActive(true);
        yield return new WaitForSeconds(6f);
        GM.ImageFade();
        yield return new WaitForSeconds(1);
        // The child is destroyed rather than hidden, so a later GetChild(0) on this level finds
        // the next child.
        Destroy(GM.levels[GM.Level - 1].transform.GetChild(0).gameObject);
        GM.MainCamera.SetActive(true);
        GM.Instructions();
    }

    public void CutScene4()
    {
        GM.MainCamera.SetActive(false);
        StartCoroutine(Performing4());

    }
    IEnumerator Performing4()
    {
        GM.levels[GM.Level - 1].transform.GetChild(0).gameObject.SetActive(true);
        yield return new WaitForSeconds(6f);
        GM.ImageFade();
        yield return new WaitForSeconds(1);
        Destroy(GM.levels[GM.Level - 1].transform.GetChild(0).gameObject);
        GM.MainCamera.SetActive(true);
        GM.Instructions();
    }
    public void CutScene7()
    {
        GM.MainCamera.SetActive(false);
        StartCoroutine(Performing7());

    }
    IEnumerator Performing7()
    {
        yield return new WaitForSeconds(8f);
        GM.ImageFade();
        yield return new WaitForSeconds(1);
        GM.MainCamera.SetActive(true);
        GM.Instructions();
    }
}
