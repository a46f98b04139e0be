/*
 * Types out this object's Text content one character every 0.03 s, so a 100-character string takes
 * about 3 s.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;


public class showText : MonoBehaviour
{

    string statement;
    Text Result;

    void Start()
    {
        Result= this.gameObject.GetComponent<Text>();
        // The original text is captured, then cleared, so the element starts empty.
        statement = Result.text;
        Result.text = string.Empty;

        StartCoroutine(typeOut());
    }


    IEnumerator typeOut()
    {
        foreach (char c in statement)
        {
            Result.text += c;
            yield return new WaitForSeconds(0.03f);
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
