/*
 * Spawns a copy of the bullet prefab at FrontObject's position and rotation while the A key is
 * held, but no more often than once every firerate seconds, by comparing the time with a stored
 * next-allowed time each frame.
 */
using UnityEngine;

public class BulletShootNew : MonoBehaviour {
    public GameObject maincamera;
    public Transform FrontObject;
    public GameObject bullet;
    public float bulletspeed;
    float nextfire;
    float firerate = 0.5f;
    RaycastHit hit;
    Ray ray;
	// Use this for initialization
	void Start () {
       
	}

	// Update is called once per frame
	void Update () {
        BulletF();
	}

    void BulletF()
    {
        if (Input.GetKey(KeyCode.A) && Time.time > nextfire)
        {
            // Firing at Time.time 2.0 sets nextfire to 2.5, so holding A spawns about two bullets
            // a second.
            nextfire = Time.time + firerate;
            BulletMovment();
           
        }
    }
    void BulletMovment()
    {
        Instantiate(bullet, FrontObject.position, FrontObject.rotation);
    }
   
}
