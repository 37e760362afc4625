/*
 * Drives one enemy on a NavMesh agent. Start reads the static level and the object's own name,
 * picks a start and end point from the matching array on the EnemyPosition component of the object
 * named Destination, adds an agent with a random speed and places it at the start. In levels 1 to
 * 3, Update then sends the agent back and forth between the two points, swapping targets whenever
 * its x comes within 0.1 of the current point. In level 4 the agent walks once to its end point
 * and then heads for the object named EndPoint, and a coroutine loads the Gameover scene two
 * seconds later.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class BoyMove: MonoBehaviour
{
	/// <summary>
	/// Point the agent starts at and, in levels 1 to 3, returns to; it is resolved in Start from
	/// the current level's array.
	/// </summary>
	private GameObject StartPosition;
	/// <summary>
	/// Far end of the walk in levels 1 to 3; in level 4 it is the point that, once reached, starts
	/// the game-over sequence.
	/// </summary>
	private GameObject EndPosition;
	private NavMeshAgent zombie;
	/// <summary>
	/// True while the agent is treated as heading for StartPosition, false while heading for
	/// EndPosition; Update flips it when the matching point is reached.
	/// </summary>
	private bool isBoyWaking;

	// Use this for initialization
	void Start()
	{
		// The Destination object carries the EnemyPosition component whose arrays hold every
		// level's points; each case below calls GetComponent on it again.
		GameObject LevelObject=GameObject.Find("Destination");
		// gameLevel is static, so it holds the value EnemyPosition settled before spawning this
		// enemy. For levels 1 to 3 the name Zombie n maps to the pair at indices 2(n-1) and
		// 2(n-1)+1, so Zombie3 uses indices 4 and 5. A name with no case, or a level above 4,
		// leaves both points null.
		switch(EnemyPosition.gameLevel)
		{
		case 1:
			switch(transform.gameObject.name)
			{
			case "Zombie1":
				StartPosition=LevelObject.GetComponent<EnemyPosition>().level1EnemyPosition[0];
				EndPosition= LevelObject.GetComponent<EnemyPosition>().level1EnemyPosition[1];
				break;
			case "Zombie2":
				StartPosition=LevelObject.GetComponent<EnemyPosition>().level1EnemyPosition[2];
				EndPosition= LevelObject.GetComponent<EnemyPosition>().level1EnemyPosition[3];
				break;
			case "Zombie3":
				StartPosition=LevelObject.GetComponent<EnemyPosition>().level1EnemyPosition[4];
				EndPosition= LevelObject.GetComponent<EnemyPosition>().level1EnemyPosition[5];
				break;
			case "Zombie4":
				StartPosition=LevelObject.GetComponent<EnemyPosition>().level1EnemyPosition[6];
				EndPosition= LevelObject.GetComponent<EnemyPosition>().level1EnemyPosition[7];
				break;
			case "Zombie5":
				StartPosition=LevelObject.GetComponent<EnemyPosition>().level1EnemyPosition[8];
				EndPosition= LevelObject.GetComponent<EnemyPosition>().level1EnemyPosition[9];
				break;
			}
			break;
		case 2:
			switch(transform.gameObject.name)
			{
			case "Zombie1":
				StartPosition=LevelObject.GetComponent<EnemyPosition>().level2EnemyPosition[0];
				EndPosition= LevelObject.GetComponent<EnemyPosition>().level2EnemyPosition[1];
				break;
			case "Zombie2":
				StartPosition=LevelObject.GetComponent<EnemyPosition>().level2EnemyPosition[2];
				EndPosition= LevelObject.GetComponent<EnemyPosition>().level2EnemyPosition[3];
				break;
			case "Zombie3":
				StartPosition=LevelObject.GetComponent<EnemyPosition>().level2EnemyPosition[4];
				EndPosition= LevelObject.GetComponent<EnemyPosition>().level2EnemyPosition[5];
				break;
			case "Zombie4":
				StartPosition=LevelObject.GetComponent<EnemyPosition>().level2EnemyPosition[6];
				EndPosition= LevelObject.GetComponent<EnemyPosition>().level2EnemyPosition[7];
				break;
			case "Zombie5":
				StartPosition=LevelObject.GetComponent<EnemyPosition>().level2EnemyPosition[8];
				EndPosition= LevelObject.GetComponent<EnemyPosition>().level2EnemyPosition[9];
				break;
			case "Zombie6":
				StartPosition=LevelObject.GetComponent<EnemyPosition>().level2EnemyPosition[10];
				EndPosition= LevelObject.GetComponent<EnemyPosition>().level2EnemyPosition[11];
				break;
			case "Zombie7":
				StartPosition=LevelObject.GetComponent<EnemyPosition>().level2EnemyPosition[12];
				EndPosition= LevelObject.GetComponent<EnemyPosition>().level2EnemyPosition[13];
				break;
			case "Zombie8":
				StartPosition=LevelObject.GetComponent<EnemyPosition>().level2EnemyPosition[14];
				EndPosition= LevelObject.GetComponent<EnemyPosition>().level2EnemyPosition[15];
				break;
			case "Zombie9":
				StartPosition=LevelObject.GetComponent<EnemyPosition>().level2EnemyPosition[16];
				EndPosition= LevelObject.GetComponent<EnemyPosition>().level2EnemyPosition[17];
				break;
			case "Zombie10":
				StartPosition=LevelObject.GetComponent<EnemyPosition>().level2EnemyPosition[18];
				EndPosition= LevelObject.GetComponent<EnemyPosition>().level2EnemyPosition[19];
				break;
			case "Zombie11":
				StartPosition=LevelObject.GetComponent<EnemyPosition>().level2EnemyPosition[20];
				EndPosition= LevelObject.GetComponent<EnemyPosition>().level2EnemyPosition[21];
				break;
			case "Zombie12":
				StartPosition=LevelObject.GetComponent<EnemyPosition>().level2EnemyPosition[22];
				EndPosition= LevelObject.GetComponent<EnemyPosition>().level2EnemyPosition[23];
				break;
			}
			break;
		case 3:
			switch(transform.gameObject.name)
			{
			case "Zombie1":
				StartPosition=LevelObject.GetComponent<EnemyPosition>().level3EnemyPosition[0];
				EndPosition= LevelObject.GetComponent<EnemyPosition>().level3EnemyPosition[1];
				break;
			case "Zombie2":
				StartPosition=LevelObject.GetComponent<EnemyPosition>().level3EnemyPosition[2];
				EndPosition= LevelObject.GetComponent<EnemyPosition>().level3EnemyPosition[3];
				break;
			case "Zombie3":
				StartPosition=LevelObject.GetComponent<EnemyPosition>().level3EnemyPosition[4];
				EndPosition= LevelObject.GetComponent<EnemyPosition>().level3EnemyPosition[5];
				break;
			case "Zombie4":
				StartPosition=LevelObject.GetComponent<EnemyPosition>().level3EnemyPosition[6];
				EndPosition= LevelObject.GetComponent<EnemyPosition>().level3EnemyPosition[7];
				break;
			case "Zombie5":
				StartPosition=LevelObject.GetComponent<EnemyPosition>().level3EnemyPosition[8];
				EndPosition= LevelObject.GetComponent<EnemyPosition>().level3EnemyPosition[9];
				break;
			case "Zombie6":
				StartPosition=LevelObject.GetComponent<EnemyPosition>().level3EnemyPosition[10];
				EndPosition= LevelObject.GetComponent<EnemyPosition>().level3EnemyPosition[11];
				break;
			case "Zombie7":
				StartPosition=LevelObject.GetComponent<EnemyPosition>().level3EnemyPosition[12];
				EndPosition= LevelObject.GetComponent<EnemyPosition>().level3EnemyPosition[13];
				break;
			case "Zombie8":
				StartPosition=LevelObject.GetComponent<EnemyPosition>().level3EnemyPosition[14];
				EndPosition= LevelObject.GetComponent<EnemyPosition>().level3EnemyPosition[15];
				break;
			case "Zombie9":
				StartPosition=LevelObject.GetComponent<EnemyPosition>().level3EnemyPosition[16];
				EndPosition= LevelObject.GetComponent<EnemyPosition>().level3EnemyPosition[17];
				break;
			case "Zombie10":
				StartPosition=LevelObject.GetComponent<EnemyPosition>().level3EnemyPosition[18];
				EndPosition= LevelObject.GetComponent<EnemyPosition>().level3EnemyPosition[19];
				break;
			case "Zombie11":
				StartPosition=LevelObject.GetComponent<EnemyPosition>().level3EnemyPosition[20];
				EndPosition= LevelObject.GetComponent<EnemyPosition>().level3EnemyPosition[21];
				break;
			case "Zombie12":
				StartPosition=LevelObject.GetComponent<EnemyPosition>().level3EnemyPosition[22];
				EndPosition= LevelObject.GetComponent<EnemyPosition>().level3EnemyPosition[23];
				break;
			case "Zombie13":
				StartPosition=LevelObject.GetComponent<EnemyPosition>().level3EnemyPosition[24];
				EndPosition= LevelObject.GetComponent<EnemyPosition>().level3EnemyPosition[25];
				break;
			case "Zombie14":
				StartPosition=LevelObject.GetComponent<EnemyPosition>().level3EnemyPosition[26];
				EndPosition= LevelObject.GetComponent<EnemyPosition>().level3EnemyPosition[27];
				break;
			case "Zombie15":
				StartPosition=LevelObject.GetComponent<EnemyPosition>().level3EnemyPosition[28];
				EndPosition= LevelObject.GetComponent<EnemyPosition>().level3EnemyPosition[29];
				break;
			case "Zombie16":
				StartPosition=LevelObject.GetComponent<EnemyPosition>().level3EnemyPosition[30];
				EndPosition= LevelObject.GetComponent<EnemyPosition>().level3EnemyPosition[31];
				break;
			case "Zombie17":
				StartPosition=LevelObject.GetComponent<EnemyPosition>().level3EnemyPosition[32];
				EndPosition= LevelObject.GetComponent<EnemyPosition>().level3EnemyPosition[33];
				break;
			case "Zombie18":
				StartPosition=LevelObject.GetComponent<EnemyPosition>().level3EnemyPosition[34];
				EndPosition= LevelObject.GetComponent<EnemyPosition>().level3EnemyPosition[35];
				break;
			case "Zombie19":
				StartPosition=LevelObject.GetComponent<EnemyPosition>().level3EnemyPosition[36];
				EndPosition= LevelObject.GetComponent<EnemyPosition>().level3EnemyPosition[37];
				break;
			case "Zombie20":
				StartPosition=LevelObject.GetComponent<EnemyPosition>().level3EnemyPosition[38];
				EndPosition= LevelObject.GetComponent<EnemyPosition>().level3EnemyPosition[39];
				break;
			}
			break;
		case 4:
			// Range with int bounds excludes the upper one, so random is 10 to 19 and each level 4
			// enemy heads for one of the ten points after the spawn points; it is drawn once per
			// enemy.
			int random=UnityEngine.Random.Range(10,20);
			switch(transform.gameObject.name)
			{
			// Level 4 names come from generateZombies as Zombie0 to Zombie9, the index of the
			// spawn point, so the start point here is the same element the enemy was spawned at.
			case "Zombie0":
				StartPosition=LevelObject.GetComponent<EnemyPosition>().level4EnemyPosition[0];
				EndPosition= LevelObject.GetComponent<EnemyPosition>().level4EnemyPosition[random];
				break;
			case "Zombie1":
				StartPosition=LevelObject.GetComponent<EnemyPosition>().level4EnemyPosition[1];
				EndPosition= LevelObject.GetComponent<EnemyPosition>().level4EnemyPosition[random];				
				break;
			case "Zombie2":
				StartPosition=LevelObject.GetComponent<EnemyPosition>().level4EnemyPosition[2];
				EndPosition= LevelObject.GetComponent<EnemyPosition>().level4EnemyPosition[random];
				
				break;
			case "Zombie3":
				StartPosition=LevelObject.GetComponent<EnemyPosition>().level4EnemyPosition[3];
				EndPosition= LevelObject.GetComponent<EnemyPosition>().level4EnemyPosition[random];
				break;
			case "Zombie4":
				StartPosition=LevelObject.GetComponent<EnemyPosition>().level4EnemyPosition[4];
				EndPosition= LevelObject.GetComponent<EnemyPosition>().level4EnemyPosition[random];				
				break;
			case "Zombie5":
				StartPosition=LevelObject.GetComponent<EnemyPosition>().level4EnemyPosition[5];
				EndPosition= LevelObject.GetComponent<EnemyPosition>().level4EnemyPosition[random];
				break;
			case "Zombie6":
				StartPosition=LevelObject.GetComponent<EnemyPosition>().level4EnemyPosition[6];
				EndPosition= LevelObject.GetComponent<EnemyPosition>().level4EnemyPosition[random];				
				break;
			case "Zombie7":
				StartPosition=LevelObject.GetComponent<EnemyPosition>().level4EnemyPosition[7];
				EndPosition= LevelObject.GetComponent<EnemyPosition>().level4EnemyPosition[random];
				
				break;
			case "Zombie8":
				StartPosition=LevelObject.GetComponent<EnemyPosition>().level4EnemyPosition[8];
				EndPosition= LevelObject.GetComponent<EnemyPosition>().level4EnemyPosition[random];
				
				break;
			case "Zombie9":
				StartPosition=LevelObject.GetComponent<EnemyPosition>().level4EnemyPosition[9];
				EndPosition= LevelObject.GetComponent<EnemyPosition>().level4EnemyPosition[random];
				
				break;
				
				
			}
			break;
		}
		
		
		
		// The agent is added here and then fetched with GetComponent; Update steers it through the
		// zombie field.
		gameObject.AddComponent<NavMeshAgent>();
		zombie=gameObject.GetComponent<NavMeshAgent>();		
		// Because the flag starts true and the agent is placed on StartPosition, the first Update
		// finds its x within 0.1 of the start and at once sets EndPosition as the destination.
		isBoyWaking=true;
		if(EnemyPosition.gameLevel==1||EnemyPosition.gameLevel==2||EnemyPosition.gameLevel==3)
		{
			// Float Range includes both bounds, so speeds run from 1 to 3.5 here and from 0.5 to
			// 2.3 in level 4; any other level keeps the agent's default speed.
			zombie.speed=UnityEngine.Random.Range(1f,3.5f);
		}
		else if(EnemyPosition.gameLevel==4)
		{
			zombie.speed=UnityEngine.Random.Range(0.5f,2.3f);
		}
		
		// No destination is set here; Update assigns the first one. If no case matched,
		// StartPosition is null and this line throws.
		zombie.transform.position=StartPosition.transform.position;
		
		
		
		
		
		
	}
	
	// Update is called once per frame
	void Update()
	{
		// In levels 1 to 3 the walk repeats without end. Both checks run in the same frame, so if
		// the two points' x values lie within 0.1 of each other the flag flips back at once and
		// the destination returns to the start.
		if(EnemyPosition.gameLevel==1||EnemyPosition.gameLevel==2||EnemyPosition.gameLevel==3)
		{
			if(isBoyWaking)
			{
				// Only x is compared, within 0.1 as an agent stops near its point, not on it. The
				// target switches on a frame where the agent's x is that close to the point's x.
				if(Mathf.Abs(zombie.transform.position.x-StartPosition.transform.position.x)<0.1f)
				{
					zombie.destination=EndPosition.transform.position;
					isBoyWaking=false;
				}
			}
			// This is a separate if rather than an else, so the flag cleared just above is seen
			// here in the same frame.
			if(!isBoyWaking)
			{
				if(Mathf.Abs(zombie.transform.position.x-EndPosition.transform.position.x)<0.1f)
				{
					zombie.destination=StartPosition.transform.position;
					isBoyWaking=true;
				}
			}
		}
		
		// Level 4 is a one-way run: after the first leg toward EndPosition the flag never returns
		// to true.
		if(EnemyPosition.gameLevel==4)
		{
			if(isBoyWaking)
			{
				if(Mathf.Abs(zombie.transform.position.x-StartPosition.transform.position.x)<0.1f)
				{
					zombie.destination=EndPosition.transform.position;
					isBoyWaking=false;
				}
			}
			
			if(!isBoyWaking)
			{
				if(Mathf.Abs(zombie.transform.position.x-EndPosition.transform.position.x)<0.1f)
				{
					// isBoyWaking stays false here, so this branch runs again on every frame whose
					// x is still within 0.1 of the end point.
					zombie.destination=GameObject.Find("EndPoint").transform.position;
					
					// GameObject.Find returns null when no object is named EndPoint, and reading
					// its transform then throws before this coroutine starts.
					StartCoroutine(GameoverStart());
				}
			}
			
			
			
		}
		
		
		
		
	}
	/// <summary>
	/// Waits two seconds of scaled game time, then asks for the Gameover scene by name; the log
	/// line still runs because the load call returns before the scene changes.
	/// </summary>
	private IEnumerator GameoverStart()
	{
		yield return new WaitForSeconds(2f);
		Application.LoadLevel("Gameover");
		Debug.Log("EndGame");
	}
	
	
	
}
