using UnityEngine;

public class BulletMoveOld : MonoBehaviour {

    RaycastHit hit;
    Ray ray;

	// Use this for initialization
	void Start () {
        // The bullet flies toward what lies ahead of it, where it comes to rest.
        Physics.Raycast(transform.position, transform.forward, out hit);
        // Runs BulletManagment every 0.1 seconds, after a first 0.1 second delay.
        InvokeRepeating("BulletManagment", 0.1f, 0.1f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void  BulletManagment () {

        Debug.Log("jdfnhsdjklsk");

        transform.position = Vector3.Lerp(transform.position, hit.point, Time.deltaTime * 20);
        Debug.Log(transform.position);

	}
    /// <summary>
    /// Only an object named exactly "Plane" destroys the bullet.
    /// </summary>
    void OnCollisionEnter(Collision col) {
        if (col.transform.gameObject.name == "Plane") {
                
                Destroy(this.gameObject);
        
        }
    }
}
