using UnityEngine;
public class Scoperwsolution: MonoBehaviour
{
	public Camera uisecondpanel;
	public Camera secondcamera;

	// Use this for initialization
	void Start()
	{
		// Both cameras get a 4:3 view so the scope overlay lines up with the main view.
		Camera.main.aspect = (4f / 3f);
		uisecondpanel.aspect = (4f / 3f);
	}
	
	// Update is called once per frame
	void Update()
	{
	}
}
