/*
 * Aims this camera at a victim and, when a bullet transform is set, at that bullet. SetUp also
 * moves the camera to a random spot near the victim, while View only changes the target.
 */
using UnityEngine;

public class CameraBullet : MonoBehaviour {
    public Transform Bullet;
    public GameObject Target;

	public void SetUp (GameObject victim, Transform bullet, Vector3 hitpoint) {
        if (victim)
        {
            Bullet = bullet;
            Target = victim;
            // Random.Range with int arguments excludes the maximum, so the camera lands -25 to 24
            // units away on x and z and 2 to 4 units up.
            transform.position = victim.transform.position + new Vector3(Random.Range(-25, 25), Random.Range(2, 5), Random.Range(-25, 25));
            transform.LookAt(Target.transform.position);
        }
	}
	
    public void View (GameObject victim,  Transform bullet, Vector3 hitpoint) {
        if (victim)
        {
            Target = victim;
            transform.LookAt(Target.transform.position);
        }
    }
	// Update is called once per frame
    public void Update()
    {
        if (Target)
        {
            transform.LookAt(Target.transform.position);
        }
        // Checked after Target, so when both are set the bullet's LookAt overrides the victim's
        // every frame.
        if (Bullet)
        {
            transform.LookAt(Bullet.position);
        }
    }
}
