using UnityEngine;


public class Shooting : MonoBehaviour
{
    public GameObject muzzle;
    public GameObject bullet;
    private AudioSource bulletAudio;
    /// <summary>
    /// This is the force applied on the spawn frame. The bullet's speed therefore also depends on
    /// its Rigidbody mass.
    /// </summary>
    private float bulletSpeed = 3100;


    // Start is called before the first frame update
    void Start()
    {
        bulletAudio = GetComponent<AudioSource>();
    }
    private void Fire()
    {
        GameObject bulletManager = Instantiate(bullet, transform.position, transform.rotation) as GameObject;
        GameObject muzzleManager = Instantiate(muzzle, transform.position, transform.rotation) as GameObject;
        Rigidbody rigidBody = bulletManager.GetComponent<Rigidbody>();
        rigidBody.AddForce(rigidBody.transform.forward * bulletSpeed);
        // Bullets are removed after 2 s whether they hit or not, so missed shots don't pile up.
        Destroy(bulletManager, 2.0f);
        bulletAudio.Play();

    }
    // Update is called once per frame
    void Update()
    {
        
    }

    public void shootme()
    {
        Fire();
    }
}
