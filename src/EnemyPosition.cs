/*
 * Sets up a level's enemies and its countdown. Start turns two saved purchase flags into 30 extra
 * seconds, defaults the static gameLevel to 1 and shows it. It then spawns 5, 12 or 20 enemies for
 * levels 1 to 3, each at every second point of that level's array, and adds a BoyMove to each to
 * walk it. Levels 3 and 4 start a once-a-second countdown that loads Gameover at zero, and level 4
 * instead spawns one enemy every three seconds at a random point.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public class EnemyPosition: MonoBehaviour
{
	public GameObject[] level1EnemyPosition;
	public GameObject[] level2EnemyPosition;
	public GameObject[] level3EnemyPosition;
	public GameObject[] level4EnemyPosition;
	public GameObject Enemy;
	public GameObject enemyParent;
	
	public GameObject LevelText;
	public GameObject timerBox;
	public GameObject timerText;
	public GameObject Redlining;
	/// <summary>
	/// Static, so it keeps its value across scene loads and every BoyMove reads it; the default 0
	/// is treated as level 1.
	/// </summary>
	public static int gameLevel;
	public Texture[] enemyTexture;
	
	private GameObject[] zombiPos;
	/// <summary>
	/// Index of the next spawn point, advanced by 2 per enemy. Starting from 0, enemy i spawns at
	/// index 2(i-1), the same start point BoyMove picks for the name Zombie i.
	/// </summary>
	public int numberEnemyPos;
	private int maxEnemy;
	private int gameplayTimer;
	private int purchaseTimer;
	// Use this for initialization
	void Start()
	{
		if(!PlayerPrefs.HasKey("purchaseTimewithcoin"))
		{
			PlayerPrefs.SetInt("purchaseTimewithcoin",0);
		}
		
		if(PlayerPrefs.GetInt("purchaseTimewithcoin")==0)
		{
			purchaseTimer=0;
		}
		if(PlayerPrefs.GetInt("purchaseTimewithcoin")==1)
		{
			purchaseTimer=30;
		}
		
		
		
		if(!PlayerPrefs.HasKey("purchaseTime"))
		{
			PlayerPrefs.SetInt("purchaseTime",0);
		}
		
		// Either product adds 30 seconds; only when neither was bought is there no extra time.
		if(PlayerPrefs.GetInt("purchaseTime")==0 && PlayerPrefs.GetInt("purchaseTimewithcoin")==0)
		{
			purchaseTimer=0;
		}
		if(PlayerPrefs.GetInt("purchaseTime")==1)
		{
			purchaseTimer=30;
		}
		
		
		
		if(gameLevel==0)
		{
			gameLevel=1;
		}
		LevelText.GetComponent<Text>().text=gameLevel.ToString();
		switch(gameLevel)
		{
			
		case 1:
			maxEnemy=5;
			zombiPos=level1EnemyPosition;
			for( int i=1;i<=maxEnemy;i++)
			{
				// The next line sets the world position, so the enemy ends up on the point
				// whatever the point's local position was.
				GameObject zombie=Instantiate(Enemy,zombiPos[numberEnemyPos].transform.localPosition,Quaternion.identity) as GameObject;
				zombie.transform.position=zombiPos[numberEnemyPos].transform.position;
				zombie.gameObject.name="Zombie"+i;
				zombie.transform.parent=enemyParent.transform;
				// Int Range excludes its upper bound, so random is 0 or 1 and only the first two
				// textures are used.
				int random=UnityEngine.Random.Range(0,2);
				zombie.transform.FindChild("cr_1").GetComponent<SkinnedMeshRenderer>().materials[1].mainTexture=enemyTexture[random];
				zombie.AddComponent<BoyMove>();
				numberEnemyPos+=2;
			}
			break;
		case 2:
			maxEnemy=12;
			zombiPos=level2EnemyPosition;
			for( int i=1;i<=maxEnemy;i++)
			{
				
				GameObject zombie=Instantiate(Enemy,zombiPos[numberEnemyPos].transform.localPosition,Quaternion.identity) as GameObject;
				zombie.transform.position=zombiPos[numberEnemyPos].transform.position;
				zombie.gameObject.name="Zombie"+i;
				zombie.transform.parent=enemyParent.transform;
				int random=UnityEngine.Random.Range(0,2);
				zombie.transform.FindChild("cr_1").GetComponent<SkinnedMeshRenderer>().materials[1].mainTexture=enemyTexture[random];
				zombie.AddComponent<BoyMove>();
				numberEnemyPos+=2;
			}
			break;
		case 3:
			maxEnemy=20;
			zombiPos=level3EnemyPosition;
			for( int i=1;i<=maxEnemy;i++)
			{
				GameObject zombie=Instantiate(Enemy,zombiPos[numberEnemyPos].transform.localPosition,Quaternion.identity) as GameObject;
				zombie.transform.position=zombiPos[numberEnemyPos].transform.position;
				zombie.gameObject.name="Zombie"+i;
				zombie.transform.parent=enemyParent.transform;
				int random=UnityEngine.Random.Range(0,2);
				zombie.transform.FindChild("cr_1").GetComponent<SkinnedMeshRenderer>().materials[1].mainTexture=enemyTexture[random];
				zombie.AddComponent<BoyMove>();
				numberEnemyPos+=2;
			}
			timerBox.SetActive(true);
			InvokeRepeating("startTimer",1,1);
			// The first tick comes one second in, and the game ends on the tick that reaches 0, so
			// a timer of 105 ends the game 105 seconds in, or 135 with the purchase.
			gameplayTimer=105+purchaseTimer;
			break;
		case 4:
			
			
			timerBox.SetActive(true);
			Redlining.SetActive(true);
			InvokeRepeating("generateZombies",0.5f,3f);
			InvokeRepeating("startTimer",1,1);
			gameplayTimer=90+purchaseTimer;
			
			break;
		}
		
	}
	void generateZombies()
	{
		// The index is 0 to 9, so only the first ten level 4 points spawn enemies; the name Zombie
		// plus this index is how BoyMove finds its start point.
		int numberEnemyPos=UnityEngine.Random.Range(0,10);
		GameObject zombie=Instantiate(Enemy,level4EnemyPosition[numberEnemyPos].transform.localPosition,Quaternion.identity) as GameObject;
		zombie.transform.position=level4EnemyPosition[numberEnemyPos].transform.position;
		zombie.gameObject.name="Zombie"+numberEnemyPos;
		zombie.transform.parent=enemyParent.transform;
		int random=UnityEngine.Random.Range(0,2);
		zombie.transform.FindChild("cr_1").GetComponent<SkinnedMeshRenderer>().materials[1].mainTexture=enemyTexture[random];
		zombie.AddComponent<BoyMove>();
	}
	void startTimer()
	{
		gameplayTimer--;
		timerText.GetComponent<Text>().text=gameplayTimer.ToString();
		if(gameplayTimer==0)
		{
			Application.LoadLevel("Gameover");
		}
	}
}
