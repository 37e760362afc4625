using UnityEngine;

/// <summary>
/// Each time the boy's z comes within 0.1 of the chosen point's, a new random destination is picked.
/// </summary>
public class BoyMovment : MonoBehaviour {


	NavMeshAgent boy;
	bool isBoyWaking;
	int randomDestination;
	// Use this for initialization
	void Start () {
		boy = transform.GetComponent<NavMeshAgent>();
		isBoyWaking = true;
	}
	
	// Update is called once per frame
	void Update () {
		if (isBoyWaking) 
		{
			// The int Random.Range excludes 27, so children named "1" to "26" must exist under
			// "Destination".
			randomDestination = Random.Range(1, 27);
			boy.destination = GameObject.Find("Destination").transform.FindChild(randomDestination.ToString()).transform.position;
			isBoyWaking = false;
		}
		if (Mathf.Abs(transform.position.z - GameObject.Find("Destination").transform.FindChild(randomDestination.ToString()).transform.position.z) < 0.1f) 
		{
			isBoyWaking = true;
		}
	}
}
