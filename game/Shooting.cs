/*
 * Fires a bullet from this object's position and facing, along with a muzzle effect and a sound,
 * each time shootme() is called.
 */
using UnityEngine;


public class Shooting : MonoBehaviour
{
    public GameObject muzzle;
    public GameObject bullet;
    private AudioSource bulletAudio;
    private float bulletSpeed = 3100;


    // Start is called before the first frame update
    void Start()
    {
        bulletAudio = GetComponent<AudioSource>();
    }
    private void Fire()
    {
        GameObject firedBullet = Instantiate(bullet, transform.position, transform.rotation);
        Instantiate(muzzle, transform.position, transform.rotation);
        Rigidbody rigidBody = firedBullet.GetComponent<Rigidbody>();
        rigidBody.AddForce(rigidBody.transform.forward * bulletSpeed);
        // Each bullet is removed 2 seconds after firing, whether or not it hit anything.
        Destroy(firedBullet, 2.0f);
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
