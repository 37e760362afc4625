using UnityEngine;
public class DestroyParticle: MonoBehaviour
{
	
	// Use this for initialization
	void Start()
	{
		
	}
	
	// Update is called once per frame
	void Update()
	{
		// Runs every frame and schedules removal 1 second ahead, so the object lasts about one
		// second.
		Destroy(transform.gameObject,1f);
	}
	
	
}
