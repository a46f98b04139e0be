using UnityEngine;

public class destroy : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // The object removes itself 0.1 s after spawning. It is used for short effects such as
        // muzzle flashes.
        Invoke("dest", 0.1f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void dest()
    {
        Destroy(this.gameObject);
    }
}
