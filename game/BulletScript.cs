/*
 * Turns a bullet's collision with a tagged target into a score event for lvl8shooting, through
 * that class's static target flags and its static hit flag.
 */
using UnityEngine;

public class BulletScript : MonoBehaviour
{
    Animator anim;
    GameObject go;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Only a target whose flag is true at impact counts, so striking a target that is not
    /// currently flagged does nothing.
    /// </summary>
    public void OnCollisionEnter(Collision collision)
    {
        
        if(collision.transform.tag == "target1")
        {
            if(lvl8shooting.target1 == true)
            {
                // Clearing the flag before setting hit means a second bullet striking the same
                // target scores nothing, so each flagged target yields one point.
                lvl8shooting.target1 = false;
                lvl8shooting.hit = true;
            }
            
        }
        else if (collision.transform.tag == "target2")
        {
            if(lvl8shooting.target2 == true)
            {
                lvl8shooting.target2 = false;
                lvl8shooting.hit = true;
            }
            
        }
        else if (collision.transform.tag == "target3")
        {
            if(lvl8shooting.target3 == true)
            {
                lvl8shooting.target3 = false;
                lvl8shooting.hit = true;
            }
            
        }
        else if (collision.transform.tag == "target4")
        {
            if(lvl8shooting.target4 == true)
            {
                lvl8shooting.target4 = false;
                lvl8shooting.hit = true;
            }
            
        }
    }
}
