// Stand-in for Unity's standard asset CharacterMotor: it moves its object each frame along
// inputMoveDirection at a fixed speed and keeps the jump flag. No gravity, no collisions.
using UnityEngine;

public class CharacterMotor : MonoBehaviour
{
	public Vector3 inputMoveDirection;
	public bool inputJump;

	void Update()
	{
		transform.position = transform.position + inputMoveDirection * 6f * Time.deltaTime;
	}
}
