/*
 * On a left click, casts a ray through the center of the main camera's view. When it hits an
 * object tagged Boy, the script gives it a blood texture, plays the parent's death animation,
 * stops the parent and destroys it 1.5 seconds later. It then switches from the scope camera and
 * panel back to the main ones.
 */
using UnityEngine;

public class ShootBullet : MonoBehaviour {
    RaycastHit hit;
    public GameObject BulletPrefab;
    public GameObject ScopeCamera;
    public GameObject Maincamera;
    public GameObject FirstPanel;
    public GameObject SecondPanel;
    
    public Texture[] bloodtexture;
    
    private Rigidbody bullet;
	// Use this for initialization
    
	void Start () {
		
	}
   
	// Update is called once per frame
	void Update ()
    {
        Debug.Log(transform.gameObject.name);
        if (Input.GetMouseButtonDown(0))
        {
            // Screen.width / 2 and Screen.height / 2 are integer divisions, so a 1920x1080 screen
            // gives (960, 540), the pixel under the crosshair.
            Ray ray = Maincamera.GetComponent<Camera>().ScreenPointToRay(new Vector3(Screen.width / 2, Screen.height / 2));


            // Raycast runs first, so hit is filled in before its tag is read. On a miss, the tag
            // check is skipped.
            if (Physics.Raycast(ray, out hit) && hit.transform.gameObject.tag == "Boy")
            {
                Debug.Log("Killed him");
                    // The collider that was hit is a child of the boy object, and the parent's
                    // name picks the texture: BoyFat uses 0, BoyRed 1 and BoyYellow 2. Any other
                    // name keeps its texture but still goes through the death steps below.
                    switch (hit.transform.parent.gameObject.name)
                    {

                        case "BoyFat":
                             hit.transform.GetComponent<Renderer>().material.mainTexture = bloodtexture[0];
                             break;

                        case "BoyRed":
                             hit.transform.GetComponent<Renderer>().material.mainTexture = bloodtexture[1];
                             break;

                        case "BoyYellow":
                             hit.transform.GetComponent<Renderer>().material.mainTexture = bloodtexture[2];
                             break;

                

                    }

                    hit.transform.parent.gameObject.GetComponent<Animation>().CrossFade("Dead");
                    // Speed 0 keeps the agent in place while the death animation plays, until the
                    // parent is destroyed 1.5 seconds later.
                    hit.transform.parent.GetComponent<NavMeshAgent>().speed = 0;
                    Destroy(hit.transform.parent.gameObject,1.5f);
                    ScopeCamera.SetActive(false);
                    Maincamera.SetActive(true);
                    FirstPanel.gameObject.SetActive(true);
                    SecondPanel.gameObject.SetActive(false);

            }
        }
	}
}
