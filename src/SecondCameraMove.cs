/*
 * Turns the object by a one-finger drag: vertical motion changes pitch and horizontal motion
 * changes yaw, scaled by speed and frame time, clamped to -25..30 and -60..58 degrees.
 */
using UnityEngine;
public class SecondCameraMove: TouchLogic
{
	private float pitch;
	private float yaw;
	private float rotatespeed;
	// Use this for initialization
	void Start()
	{
		rotatespeed=10;
	}	
	void OnTouchMovedAnywhere()
	{
		pitch -= Input.GetTouch(0).deltaPosition.y * rotatespeed * Time.deltaTime;
		yaw += Input.GetTouch(0).deltaPosition.x * rotatespeed * Time.deltaTime;

			
		yaw = Mathf.Clamp(yaw, -60, 58);
		pitch = Mathf.Clamp(pitch, -25, 30);
		transform.eulerAngles = new Vector3(pitch, yaw,0);
	}
}
