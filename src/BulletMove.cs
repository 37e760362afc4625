/*
 * Moves a bullet with a TweenPosition between two points given to SetDestination. It destroys the
 * bullet on hitting the ground plane, a building or an enemy; a hit enemy plays a random death
 * animation and is removed three seconds later.
 */
using System;
using UnityEngine;
public class BulletMove: MonoBehaviour
{
	private Vector3 destination;
	private Vector3 StartDestination;
	private String animationName;
	
	// Use this for initialization
	void Start()
	{
		
	}
	
	void FixedUpdate()
	{
		
	}
	
	public void SetDestination(Vector3 dest,Vector3 startPos)
	{
		destination=dest;
		StartDestination=startPos;		
		GetComponent<TweenPosition>().from=StartDestination;
		GetComponent<TweenPosition>().to=destination;
	}
	void OnTriggerEnter(Collider  col)
	{
		if (col.transform.gameObject.name == "Plane"||col.transform.gameObject.tag=="Build"||col.transform.gameObject.tag=="Boy")
		{
			if(col.transform.gameObject.tag=="Boy")
			{
				// Turning off the enemy's capsule collider stops later bullets from hitting it.
				// Destroy is deferred to the frame's end, so the code after it still runs.
				col.transform.GetComponent<CapsuleCollider>().enabled=false;
				Destroy(gameObject);
				// Yields 1 to 5, each naming one death animation.
				int random=UnityEngine.Random.Range(1,6);
				switch(random)
				{
				case 1:
					animationName="Dead_Back";
					break;
				case 2:
					animationName="Dead_Front";
					break;
				case 3:
					animationName="Dead_Left";
					break;
				case 4:
					animationName="Dead_Right";
					break;
				case 5:
					animationName="Dead_Stomatch";
					break;
				}
				col.transform.parent.GetComponent<Animation>().Play(animationName);
				col.transform.parent.GetComponent<Animation>().enabled=true;
				Destroy(col.transform.parent.gameObject,3f);
			}
			else
			{
				Destroy(gameObject);
			}
			
			
		}
		
	}
	
	
	
}
