using UnityEngine;


[RequireComponent (typeof(CharacterMotor))]
[AddComponentMenu("Character/FPS Input Controller")]


public class FPSInputController : MonoBehaviour
{
    
	private CharacterMotor motor;
	
	// Use this for initialization
	void Awake () {
		motor = GetComponent<CharacterMotor>();
	}
	
	// Update is called once per frame
	void Update () {
        Debug.Log("FPS CS  = 1");
		// Get the input vector from kayboard or analog stick
		Vector3 directionVector = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
		
		// Zero input is skipped, which avoids dividing by a zero magnitude; diagonal keys (1,0,1)
		// give length 1.41, capped to 1, and stick input 0.5 becomes 0.25.
		if (directionVector != Vector3.zero) {
			// Get the length of the directon vector and then normalize it			
			// Dividing by the length is cheaper than normalizing when we already have the length anyway
			float directionLength = directionVector.magnitude;
			directionVector = directionVector / directionLength;
			
			// Make sure the length is no bigger than 1
			directionLength = Mathf.Min(1, directionLength);
			
			// Make the input vector more sensitive towards the extremes and less sensitive in the middle
			// This makes it easier to control slow speeds when using analog sticks
			directionLength = directionLength * directionLength;
			
			// Multiply the normalized direction vector by the modified length
			directionVector = directionVector * directionLength;
		}
		
		// Apply the direction to the CharacterMotor
        motor.inputMoveDirection = transform.rotation * directionVector;
		// The jump flag follows the held button every frame, not only the frame it is pressed.
		motor.inputJump = Input.GetButton("Jump");
	}
}
