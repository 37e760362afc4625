using UnityEngine;
public class ResolutionMenu: MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
		// Needs a camera object named "Main Camera". It forces a 4:3 view whatever the screen
		// shape.
		GameObject.Find("Main Camera").GetComponent<Camera>().aspect=(4.0f/3);
	}
	
	
}
