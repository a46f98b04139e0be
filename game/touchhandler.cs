/*
 * Rotates cam from single-finger drags. Pitch is limited to between -10 and 10 degrees and yaw to
 * between -50 and 50 degrees, using absolute Euler angles with roll fixed at 0.
 */
using UnityEngine;

public class touchhandler : MonoBehaviour
{
    public GameObject cam;
    public Camera maincam;
    private float rotx;
    private float roty;
    /// <summary>
    /// -1 inverts both drag directions relative to the rotation update.
    /// </summary>
    private float dir = -1;
    private Vector3 origrot;
    private float rotspeed = 0.08f;
    /// <summary>
    /// Holds the touch from its Began phase, which is the reference point for every later Moved
    /// frame.
    /// </summary>
    private Touch inittouch = new Touch();
    // Start is called before the first frame update
    void Start()
    {
        origrot = cam.transform.eulerAngles;
        rotx = origrot.x;
        roty = origrot.y;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.touchCount > 0)
        {
            var touch = Input.GetTouch(0);

            if (touch.phase == TouchPhase.Began)
            {

                inittouch = touch;
            }


            if (touch.phase == TouchPhase.Moved)
            {
                // Deltas are measured from where the touch began, not from the previous frame, so
                // the turning rate grows with drag distance. Example: with the finger 100 px right
                // of its start, deltax is -100 and roty rises by 8 × deltaTime each frame.
                float deltax = inittouch.position.x - touch.position.x;
                float deltay = inittouch.position.y - touch.position.y;

                rotx -= deltay * Time.deltaTime * rotspeed * dir;
                roty += deltax * Time.deltaTime * rotspeed * dir;

                // The clamps apply to absolute angles, not offsets from the starting orientation.
                if (rotx < -10)
                {
                    rotx = -10;
                }
                else if (rotx > 10)
                {
                    rotx = 10;
                }


                if (roty < -50)
                {
                    roty = -50;
                }
                else if (roty > 50)
                {
                    roty = 50;
                }

                cam.transform.eulerAngles = new Vector3(rotx, roty, 0);

            }

        }
    }
}
