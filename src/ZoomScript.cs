/*
 * Switches the camera between a default 66.8 degree view and a zoomed view controlled by a slider,
 * swapping the FirstPanel and SecondPanel children and showing or hiding the cursor.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ZoomScript : MonoBehaviour {


	public GameObject maincamera;
	public GameObject cursor;
	public GameObject sliderZoom;
	RaycastHit hit;
	
	// Update is called once per frame
	void Update () {
		
	}
	public void zoomCamera(){
		maincamera.GetComponent<Camera>().fieldOfView = 24f;
		transform.FindChild ("FirstPanel").gameObject.SetActive (false);
		transform.FindChild ("SecondPanel").gameObject.SetActive (true);
		sliderZoom.GetComponent<Slider>().value = 1f;
		cursor.SetActive (false);
	}
	
	public void defaltCamera(){
		maincamera.GetComponent<Camera>().fieldOfView = 66.8f;
		transform.FindChild ("FirstPanel").gameObject.SetActive (true);
		transform.FindChild ("SecondPanel").gameObject.SetActive (false);
		cursor.SetActive (true);
	}

	public void changeValue(){
		maincamera.GetComponent<SecondCameraMove>().enabled = false;
		// The field of view is 2 plus 24 times the slider value, so 0.5 gives 14 and 1 gives 26.
		maincamera.GetComponent<Camera>().fieldOfView = 2f+ sliderZoom.GetComponent<Slider> ().value * 24f;
		// Stopping earlier timers means SecondCameraMove resumes only 0.4 seconds after the last
		// slider change.
		StopAllCoroutines ();
		StartCoroutine (startMoving ());
	}
	IEnumerator startMoving(){
		yield return new WaitForSeconds (0.4f);
		maincamera.GetComponent<SecondCameraMove>().enabled = true;
	}
}
