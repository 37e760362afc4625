using UnityEngine;

/// <summary>
/// Base of the touch-driven scripts: for each touch that moved this frame it sends
/// "OnTouchMovedAnywhere" to its own object.
/// </summary>
public class TouchLogic : MonoBehaviour
{
	void Update()
	{
		for(int i=0;i<Input.touchCount;i++)
		{
			if(Input.GetTouch(i).phase==TouchPhase.Moved)
			{
				SendMessage("OnTouchMovedAnywhere");
			}
		}
	}
}
