/*
 * Runs a horizontal gun-selection carousel: the next and previous buttons slide this object 1600
 * units per step, change the static GunNumber and fill the stat labels for the chosen gun. The
 * move is split between the handlers and Update. A handler sets the target x in start and raises
 * isChange, and Update then eases the object toward that target. While a move runs, both arrow
 * buttons stay hidden until GunInformationDetail shows the right ones again after one second. Each
 * gun is playable only if its number is within the saved "Level" value.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class ChangeGun : MonoBehaviour
{

	/// <summary>
	/// Static, so the selected number keeps its value across instances and scene loads; Start
	/// resets it to 1.
	/// </summary>
	public static int GunNumber;
	public GameObject LoadingPanel;
	public  GameObject StagePanel;
	public  GameObject nextB;
	public  GameObject prevB;
	public  GameObject gunPanel;
	public  GameObject LevelPanel;

	public Text GunName;
	public Text GunPower;
	public Text GunMaxZoom;
	public Text GunStability;
	public Text GunCapacity;
	public Text GunInfraraed;
	public GameObject playwithButton;
	public GameObject LockGunImage;



	/// <summary>
	/// Minimum time in seconds between two accepted arrow presses; nextfire holds the earliest
	/// Time.time at which the next press is accepted.
	/// </summary>
	float firerate=1f;
	float nextfire;
	/// <summary>
	/// Target local x of the current slide, not where it began.
	/// </summary>
	float start;
	bool isChange;



	void Start()
	{
		isChange=false;
		GunNumber=1;
		// A gameLevel of 0 is raised to 1, so a level is always set before play.
		if(EnemyPosition.gameLevel==0)
		{
		EnemyPosition.gameLevel=1;
		}
	}
	
	void Update()
	{
		if(isChange)
		{
			
			// Each frame moves the object 15 × deltaTime of the remaining distance, so it slows as
			// it nears the target.
			transform.localPosition= Vector3.Lerp(transform.localPosition,new Vector3(start,transform.localPosition.y,transform.localPosition.z),Time.deltaTime*15f);
			// The flag clears only when x equals the target exactly.
			if(transform.localPosition.x==start)
			{
				isChange=false;
			}
		}
	}
	public void previoudButton()
	{
		if(Time.time > nextfire)
		{
			// The cooldown restarts on any accepted press, even when the position check below
			// rejects the move.
			nextfire = Time.time + firerate;
			// A step back is allowed only once the strip is at least one 1600-unit step left of
			// zero.
			if(transform.localPosition.x<=-1599){
				isChange=true;
				GunNumber--;
				nextB.SetActive(false);
				prevB.SetActive(false);
				StartCoroutine (GunInformationDetail ());
				// For example, at x = -3200 the new target is -1600.
				start=transform.localPosition.x+1600;
				// PlayerPrefs.GetInt returns 0 for a missing key, so with no saved "Level" every
				// gun shows as locked.
				if(GunNumber<=PlayerPrefs.GetInt("Level"))
				{
					playwithButton.SetActive(true);
					LockGunImage.SetActive(false);
				}
				else
				{
					playwithButton.SetActive(false);
					LockGunImage.SetActive(true);
				}

			}
		}
	}
	public void nextButton()
	{
		if(Time.time > nextfire)
		{
			nextfire = Time.time + firerate;
			// A step forward is allowed while x >= -4799. From -3200 the target becomes -4800, and
			// there the next press is refused.
			if(transform.localPosition.x>=-4799f)
			{

				isChange=true;
				GunNumber++;
				nextB.SetActive(false);
				prevB.SetActive(false);
				StartCoroutine(GunInformationDetail());
				start=transform.localPosition.x-1600;

				if(GunNumber<=PlayerPrefs.GetInt("Level"))
				{
					playwithButton.SetActive(true);
					LockGunImage.SetActive(false);
				}
				else
				{
					playwithButton.SetActive(false);
					LockGunImage.SetActive(true);
				}

			}
		}
	}

	/// <summary>
	/// Numbers 1 to 4 set the six stat labels. Any other number leaves them as they were. After one
	/// second the arrows return: only next for gun 1 (or below), both for 2 and 3, and only
	/// previous for 4 (or above).
	/// </summary>
	private IEnumerator GunInformationDetail()
	{
		switch(GunNumber)
		{
		case 1:
			GunName.text="Snipper";
			GunPower.text="80";
			GunMaxZoom.text="X4";
			GunStability.text="1%";
			GunCapacity.text="10";
			GunInfraraed.text="5 Sec";
			break;
		case 2:
			GunName.text="Pistol";
			GunPower.text="100";
			GunMaxZoom.text="X4";
			GunStability.text="1%";
			GunCapacity.text="12";
			GunInfraraed.text="1.5 Sec";
			break;
		case 3:
			GunName.text="Ak-47";
			GunPower.text="120";
			GunMaxZoom.text="X6";
			GunStability.text="2%";
			GunCapacity.text="20";
			GunInfraraed.text="2 Sec";
			break;
		case 4:
			GunName.text="M4A1";
			GunPower.text="150";
			GunMaxZoom.text="X5";
			GunStability.text="3%";
			GunCapacity.text="50";
			GunInfraraed.text="1 Sec";
			break;
		}
		yield return new WaitForSeconds(1);
		if(GunNumber >1 && GunNumber <4)
		{
			nextB.SetActive(true);
			prevB.SetActive(true);
		}
		if(GunNumber<2)
		{
			nextB.SetActive(true);
			prevB.SetActive(false);
		}
		if(GunNumber>3)
		{
			nextB.SetActive(false);
			prevB.SetActive(true);
		}

	}

	public void selectedGun()
	{
		LoadingPanel.SetActive(true);
		// Scaling to zero hides the gun panel without deactivating it.
		gunPanel.transform.localScale= new Vector3(0,0,0);
		StartCoroutine(newSceen());
	}
	private IEnumerator newSceen()
	{
		yield return new WaitForSeconds(2);
		// The asynchronous load's operation is not kept, so nothing waits on or checks its
		// progress.
		Application.LoadLevelAsync("GamePlay");
	}
	public void BackButton()
	{
		LevelPanel.SetActive(true);
		// Deactivating the parent also deactivates this object, which stops any of its running
		// coroutines.
		transform.parent.gameObject.SetActive(false);
	}
}
