/*
 * Runs the player's weapon. Start spawns the gun chosen in ChangeGun.GunNumber under the camera
 * and sets its ammo, sound and a bobbing tween, and Update raycasts from the cursor into the
 * shared hit every frame. DeadEnemy handles each shot: it spends ammo, starts reloads or scene
 * changes, and either kills a "Boy" target or sprays particles on a "Build" one, then sets the
 * next allowed fire time. A kill runs either the slow-motion CreateBullet sequence or the quick
 * death animation, depending on the gun. The coroutines share hit, bulletNumber, reloadWaitingTIme
 * and the fire button, so their behaviour depends on what DeadEnemy set just before starting them.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;
public class Shoot : MonoBehaviour
{
	public GameObject[] NumberOfGun;
	public AudioClip[] SoundOfGun;
	public GameObject[] hitBulletParticle;
	public GameObject mainCamera;
	public GameObject BulletStartingPoint;
	public GameObject cursor;
	public GameObject bulletM;
	public GameObject FP;
	public GameObject SP;

	public GameObject bulletNumberText;
	public GameObject zombiNumberText;
	/// <summary>
	/// Refreshed every frame by Update; DeadEnemy and both kill coroutines read it before any
	/// yield, so they see the target under the cursor at the moment of the shot.
	/// </summary>
	RaycastHit hit;
	Vector3 ShootStartPos;
	GameObject currentGun;
	GameObject bullet;
	/// <summary>
	/// False while the slow-motion sequence runs; DeadEnemy spends ammo and plays the shot sound
	/// only while it is true.
	/// </summary>
	public bool iscameraMoving;
	int bulletNumber;
	public GameObject firebutton;
	int purchaseBullet;
	/// <summary>
	/// Static kill count, reset to 0 in Start and compared against the level's kill target in
	/// DeadEnemy.
	/// </summary>
	public static int zombiNumber;
	/// <summary>
	/// Delay before gunAnimation starts a reload. It is set only for weapon 1 and for weapon 2
	/// misses, so guns 3 and 4 keep the default 0.
	/// </summary>
	float reloadWaitingTIme;
	float waittiming;
	/// <summary>
	/// Earliest Time.time at which DeadEnemy accepts another shot; the starting value of 1 blocks
	/// shots during the first second.
	/// </summary>
	float nextfire = 1.0f;
	float firerate;
	/// <summary>
	/// Set in Start and true only for weapon 1, which is the only gun that uses the slow-motion
	/// CreateBullet sequence on a kill.
	/// </summary>
	bool isCameraSlowMovment;
	string animationName;
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start ()
	{
		iscameraMoving = true;

		zombiNumber = 0;
		// A GunNumber of 0 means no gun was chosen, so weapon 1 becomes the default.
		if(ChangeGun.GunNumber == 0)
		{
			ChangeGun.GunNumber = 1;
		}
		if (!PlayerPrefs.HasKey ("purchaseTimewithcoin")) {
			PlayerPrefs.SetInt ("purchaseTimewithcoin", 0);
		}
		// The purchase flag adds 10 bullets when it is 1, and none for any other value; for
		// example, weapon 2 then starts with 24 + 10 = 34.
		if (PlayerPrefs.GetInt ("purchaseTimewithcoin") == 0) {
			purchaseBullet = 0;
		}
		if (PlayerPrefs.GetInt ("purchaseTimewithcoin") == 1) {
			purchaseBullet = 10;
		}
		// Each case places the gun model in camera space, adds a ping-pong position tween between
		// two nearby points, and sets the bullet origin, ammo and firing clip. A GunNumber outside
		// 1 to 4 leaves currentGun null and the ammo at 0.
		switch (ChangeGun.GunNumber) {
		case 1:
			currentGun = Instantiate (NumberOfGun [0], transform.position, Quaternion.identity) as GameObject;
			currentGun.transform.parent = mainCamera.transform;
			currentGun.transform.localPosition = new Vector3 (1.47f, -1.11f, 2);
			currentGun.transform.localEulerAngles = new Vector3 (0, 0, 0);
			currentGun.transform.localScale = new Vector3 (20, 20, 10);
			currentGun.AddComponent<TweenPosition> ();
			currentGun.GetComponent<TweenPosition> ().from = new Vector3 (1.47f, -1.15f, 2);
			currentGun.GetComponent<TweenPosition> ().to = new Vector3 (1.47f, -1.05f, 2);
			currentGun.GetComponent<TweenPosition> ().style = UITweener.Style.PingPong;
			currentGun.GetComponent<TweenPosition> ().duration = 1.1f;
			BulletStartingPoint.transform.localPosition = new Vector3 (2.16f, -1.81f, 6.42f);
			BulletStartingPoint.transform.localEulerAngles = new Vector3 (90, 0, 0);
			isCameraSlowMovment = true;
			bulletNumber = 10 + purchaseBullet;
			this.transform.GetComponent<AudioSource> ().clip = SoundOfGun [0];
			break;
		case 2:
			currentGun = Instantiate (NumberOfGun [1], transform.position, Quaternion.identity) as GameObject;
			currentGun.transform.parent = mainCamera.transform;
			currentGun.transform.localPosition = new Vector3 (2.41f, -14.39f, 0.3f);
			currentGun.transform.localEulerAngles = new Vector3 (0, 0, 0);
			currentGun.transform.localScale = new Vector3 (3, 3, 3);
			currentGun.AddComponent<TweenPosition> ();
			currentGun.GetComponent<TweenPosition> ().from = new Vector3 (2.41f, -14.42f, 0.3f);
			currentGun.GetComponent<TweenPosition> ().to = new Vector3 (2.41f, -14.36f, 0.3f);
			currentGun.GetComponent<TweenPosition> ().style = UITweener.Style.PingPong;
			currentGun.GetComponent<TweenPosition> ().duration = 1.1f;
			BulletStartingPoint.transform.localPosition = new Vector3 (2.97f, -2.31f, 6.06f);
			BulletStartingPoint.transform.localEulerAngles = new Vector3 (90, 0, 0);
			isCameraSlowMovment = false;
			bulletNumber = 24 + purchaseBullet;
			this.transform.GetComponent<AudioSource> ().clip = SoundOfGun [1];
			break;
		case 3:
			currentGun = Instantiate (NumberOfGun [2], transform.position, Quaternion.identity) as GameObject;
			currentGun.transform.parent = mainCamera.transform;
			currentGun.transform.localPosition = new Vector3 (3.53f, -0.9f, 2.45f);
			currentGun.transform.localEulerAngles = new Vector3 (0, 90, -5);
			currentGun.transform.localScale = new Vector3 (3, 6, 8);
			currentGun.AddComponent<TweenPosition> ();
			currentGun.GetComponent<TweenPosition> ().from = new Vector3 (3.53f, -0.92f, 2.45f);
			currentGun.GetComponent<TweenPosition> ().to = new Vector3 (3.53f, -0.88f, 2.45f);
			currentGun.GetComponent<TweenPosition> ().style = UITweener.Style.PingPong;
			currentGun.GetComponent<TweenPosition> ().duration = 2;
			BulletStartingPoint.transform.localPosition = new Vector3 (2.16f, -1.81f, 6.42f);
			BulletStartingPoint.transform.localEulerAngles = new Vector3 (90, 0, 0);
			isCameraSlowMovment = false;
			bulletNumber = 40 + purchaseBullet;
			this.transform.GetComponent<AudioSource> ().clip = SoundOfGun [2];
			break;
		case 4:
			currentGun = Instantiate (NumberOfGun [3], transform.position, Quaternion.identity) as GameObject;
			currentGun.transform.parent = mainCamera.transform;
			currentGun.transform.localPosition = new Vector3 (0.78f, -0.21f, 0.49f);
			currentGun.transform.localEulerAngles = new Vector3 (0, 80, -3);
			currentGun.transform.localScale = new Vector3 (0.8f, 1.2f, 1.5f);
			currentGun.AddComponent<TweenPosition> ();
			currentGun.GetComponent<TweenPosition> ().from = new Vector3 (0.78f, -0.215f, 0.49f);
			currentGun.GetComponent<TweenPosition> ().to = new Vector3 (0.78f, -0.21f, 0.49f);
			currentGun.GetComponent<TweenPosition> ().style = UITweener.Style.PingPong;
			currentGun.GetComponent<TweenPosition> ().duration = 2;
			BulletStartingPoint.transform.localPosition = new Vector3 (2.16f, -1.81f, 6.42f);
			BulletStartingPoint.transform.localEulerAngles = new Vector3 (90, 0, 0);
			isCameraSlowMovment = false;
			bulletNumber = 50 + purchaseBullet;
			this.transform.GetComponent<AudioSource> ().clip = SoundOfGun [3];
			break;
		}
		bulletNumberText.GetComponent<Text> ().text = bulletNumber.ToString ();
	}

	void Update ()
	{
		// Keeps hit on whatever the cursor aims at, drawing a red debug line to the impact point.
		if (Physics.Raycast (cursor.transform.position, cursor.transform.forward, out hit)) {
			Debug.DrawLine (cursor.transform.position, hit.point, Color.red);
		}
	}
	/// <summary>
	/// Slow-motion kill shot: stops camera control, sends a bullet model toward hit.point and
	/// tweens the field of view down to 5. After waittiming it tweens back to 66.8 and restores
	/// control two seconds later.
	/// </summary>
	IEnumerator CreateBullet() 
	{
		iscameraMoving = false;
		bullet = Instantiate (bulletM, BulletStartingPoint.transform.position, BulletStartingPoint.transform.rotation) as GameObject;
		bullet.AddComponent<TweenPosition>();
		TweenFOV fov = mainCamera.gameObject.AddComponent<TweenFOV> ();
		mainCamera.GetComponent<SecondCameraMove> ().enabled = false;
		cursor.GetComponent<MeshRenderer> ().enabled = false;
		// With FP active the bullet starts at the muzzle and the zoom runs 2 s from 66.8; with SP
		// active it starts at the cursor and zooms from 24 in 1 s. If neither is active, the
		// previous start point and wait are reused.
		if (FP.activeSelf) {
			ShootStartPos = BulletStartingPoint.transform.position ;
			fov.duration = 2;
			bullet.GetComponent<TweenPosition> ().duration = 2;
			fov.from = 66.8f;
			fov.to = 5;
			waittiming = 4f;
		}
		if (SP.activeSelf) {
			ShootStartPos =  cursor.transform.position ;
			fov.duration = 1 ;
			bullet.GetComponent<TweenPosition> ().duration = 1;
			fov.from = 24 ;
			fov.to = 5;
			waittiming = 3f;
		}
		bullet.GetComponent<BulletMove>().SetDestination ( hit.point,ShootStartPos );
		fov.enabled = true;
		yield return new WaitForSeconds (waittiming);
		// A new TweenFOV component drives the zoom-out from 5 back to 66.8.
		fov = mainCamera.gameObject.AddComponent<TweenFOV> ();
		if (FP.activeSelf) {
			fov.duration = 2;
		}
		if (SP.activeSelf) {
			fov.duration = 1.5f;
		}
		// Whichever of the two was active when shooting, the view returns to FP with the cursor
		// shown.
		FP.SetActive (true);
		SP.SetActive (false);
		cursor.SetActive (true); 
		fov.from = 5;
		fov.to = 66.8f;
		fov.enabled = true;
		cursor.GetComponent<MeshRenderer> ().enabled = true;
		yield return new WaitForSeconds (2f);
		mainCamera.GetComponent<SecondCameraMove> ().enabled = true;
		iscameraMoving = true;
		// When "Boys" has no children left after the sequence, the Gameover scene loads.
		if (GameObject.Find ("Boys").transform.childCount == 0) {
			Application.LoadLevel ("Gameover");
		}
	}
	/// <summary>
	/// Called once per fire press. Outside the cooldown it plays the shot animation, spends a
	/// bullet if the camera is free, and then resolves what hit points at.
	/// </summary>
	public void DeadEnemy()
	{
		// Shots are gated by nextfire = Time.time + firerate. For example, weapon 1 waits 5s
		// after a kill and 2.5s after a miss, while weapon 4 has no wait.
		if (Time.time > nextfire){
			currentGun.GetComponent<Animation>().enabled = true;
			currentGun.GetComponent<Animation> ().Play ("Shoot");
			// Shots fired during the slow-motion sequence play the gun animation but cost no ammo.
			if(iscameraMoving)
			{
				// Turning the AudioSource off and on stops any clip still playing, so rapid shots
				// restart the sound.
				this.transform.GetComponent<AudioSource>().enabled = false;
				this.transform.GetComponent<AudioSource>().enabled = true;
				this.transform.GetComponent<AudioSource>().Play();
				bulletNumber -- ;
				bulletNumberText.GetComponent<Text>().text = bulletNumber.ToString();
				// Ammo thresholds per gun: weapon 2 reloads at 12 left, weapon 3 at 20 and weapon
				// 4 at 0, and weapons 1 to 3 end the game at 0. For example, weapon 3 with 50
				// rounds reloads after its 30th shot.
				switch (ChangeGun.GunNumber)
				{
				case 1:
					if(bulletNumber == 0)
					{
						gameOver();
					}
					break;
				case 2:
					if(bulletNumber == 12)
					{
						firebutton.SetActive(false);
						StartCoroutine(gunAnimation());
					}
					if(bulletNumber == 0)
					{
						gameOver();
					}
					break;
				case 3:
					if(bulletNumber == 20)
					{
						firebutton.SetActive(false);
						StartCoroutine(gunAnimation());
					}
					if(bulletNumber == 0)
					{
						gameOver();
					}
					break;
				case 4:
					if(bulletNumber == 0)
					{
						firebutton.SetActive(false);
						StartCoroutine(gunAnimation());
					}
					break;
				}
			}

			// A "Boy" hit is a kill, and disabling the parent's NavMeshAgent and Animation stops
			// the enemy where it stands.
			if (hit.transform != null && hit.transform.gameObject.tag == "Boy") 
			{
				hit.transform.parent.GetComponent<NavMeshAgent>().enabled = false;
				hit.transform.parent.GetComponent<Animation>().enabled = false;
				// For guns other than weapon 1, retagging to "Build" makes later shots on the same
				// body count as scenery hits instead of extra kills.
				if(ChangeGun.GunNumber != 1)
				{
					hit.transform.gameObject.tag = "Build";
				}
				zombiNumber++;
				zombiNumberText.GetComponent<Text>().text = zombiNumber.ToString();

				if(isCameraSlowMovment)
				{
					StartCoroutine(CreateBullet());
				}
				else
				{
					StartCoroutine(diedEnemyWithoutSlowMovment());
				}
				// Weapon 1 disables firing and reloads 5 s after a kill, while the other guns only
				// set their cooldown.
				switch (ChangeGun.GunNumber)
				{
				case 1:
					reloadWaitingTIme = 5;
					firerate = 5.0f ;
					firebutton.SetActive(false);
					StartCoroutine(gunAnimation());
					break;
				case 2:
					firerate = 0.5f ;
					break;
				case 3:
					firerate = 0.2f ;
					break;
				case 4:
					firerate = 0.0f ;
					break;
				}
				// Levels 1 to 3 end at exactly 5, 12 and 20 kills after a 3 s delay; level 4 has
				// no kill target here.
				switch (EnemyPosition.gameLevel)
				{
				case 1:
					if(zombiNumber == 5)
					{
						StartCoroutine(enemyGameOver());
					}
					break;
				case 2:
					if(zombiNumber == 12)
					{
						StartCoroutine(enemyGameOver());
					}
					break;
				case 3:
					if(zombiNumber == 20)
					{
						StartCoroutine(enemyGameOver());
					}
					break;
				case 4:
					break;
				}
			}
			else
			{
				// A shot on "Build" spawns one of the first three hit particles at the impact
				// point and destroys it after 2 s.
				if(hit.transform != null && hit.transform.gameObject.tag == "Build")
				{
					int randonNumberForEffect = UnityEngine.Random.Range(0,3);
					GameObject effect = Instantiate(hitBulletParticle[randonNumberForEffect], hit.point, Quaternion.identity) as GameObject;
					Destroy(effect,2);
				}
				// Weapon 1 also disables firing and reloads after a miss, following a 1 s wait.
				switch (ChangeGun.GunNumber)
				{
				case 1:
					reloadWaitingTIme = 1;
					firerate = 2.5f ;
					firebutton.SetActive(false);
					StartCoroutine(gunAnimation());
					break;
				case 2:
					reloadWaitingTIme = 0;
					firerate = 0.5f ;
					break;
				case 3:
					firerate = 0.2f ;
					break;
				case 4:
					firerate = 0.0f ;
					break;
				}
			}
			nextfire = Time.time + firerate;
		}
	}
	/// <summary>
	/// Plays a death clip on the hit enemy at 1.5 to 2.5 times its normal speed and destroys the
	/// enemy's parent after 3 seconds.
	/// </summary>
	IEnumerator diedEnemyWithoutSlowMovment()
	{
		int randomNumber = UnityEngine.Random.Range(1,1);
		switch(randomNumber)
		{
		case 1:
			animationName = "Dead_Back";
			break;
		case 2:
			animationName = "Dead_Front";
			break;
		case 3:
			animationName = "Dead_Left";
			break;
		case 4:
			animationName = "Dead_Right";
			break;
		case 5:
			animationName = "Dead_Stomatch";
			break;
		}
		// DeadEnemy already disabled this Animation, so it is enabled again after Play to let the
		// death clip run.
		hit.transform.parent.GetComponent<Animation> ().enabled = false;
		hit.transform.parent.GetComponent<Animation> ().Play (animationName);
		hit.transform.parent.GetComponent<Animation> ().enabled = true;
		Animation anim = hit.transform.parent.GetComponent<Animation> ();
		anim [animationName].speed =  anim [animationName].speed * UnityEngine.Random.Range (1.5f, 2.5f);
		Destroy(hit.transform.parent.gameObject,3);
		yield return new WaitForSeconds (0);
	}

	/// <summary>
	/// Reload sequence: waits reloadWaitingTIme, plays the shared reload clip at index 4 and the
	/// "Reload" animation, then after a pause restores the gun's firing clip and re-enables the
	/// fire button. SoundOfGun therefore needs at least five clips, and only weapon 4 refills its
	/// ammo here.
	/// </summary>
	IEnumerator gunAnimation()
	{
		yield return new WaitForSeconds(reloadWaitingTIme);
		switch (ChangeGun.GunNumber)
		{
		case 1:
			this.transform.GetComponent<AudioSource>().enabled = false;
			this.transform.GetComponent<AudioSource>().enabled = true;
			transform.GetComponent<AudioSource>().clip = SoundOfGun[4];
			transform.GetComponent<AudioSource>().Play();
			currentGun.GetComponent<Animation>().Play("Reload");
			yield return new WaitForSeconds(2);
			this.transform.GetComponent<AudioSource>().enabled = false;
			this.transform.GetComponent<AudioSource>().enabled = true;
			transform.GetComponent<AudioSource>().clip = SoundOfGun[0];
			firebutton.SetActive(true);
			break;
		case 2:
			yield return new WaitForSeconds(0.5f);
			this.transform.GetComponent<AudioSource>().enabled = false;
			this.transform.GetComponent<AudioSource>().enabled = true;
			transform.GetComponent<AudioSource>().clip = SoundOfGun[4];
			transform.GetComponent<AudioSource>().Play();
			currentGun.GetComponent<Animation>().Play("Reload");
			yield return new WaitForSeconds(3);
			this.transform.GetComponent<AudioSource>().enabled = false;
			this.transform.GetComponent<AudioSource>().enabled = true;
			transform.GetComponent<AudioSource>().clip = SoundOfGun[1];
			bulletNumberText.GetComponent<Text>().text = bulletNumber.ToString();
			firebutton.SetActive(true);
			break;
		case 3:
			yield return new WaitForSeconds(0.5f);
			this.transform.GetComponent<AudioSource>().enabled = false;
			this.transform.GetComponent<AudioSource>().enabled = true;
			transform.GetComponent<AudioSource>().clip = SoundOfGun[4];
			transform.GetComponent<AudioSource>().Play();
			currentGun.GetComponent<Animation>().Play("Reload");
			yield return new WaitForSeconds(3);
			this.transform.GetComponent<AudioSource>().enabled = false;
			this.transform.GetComponent<AudioSource>().enabled = true;
			transform.GetComponent<AudioSource>().clip = SoundOfGun[2];
			bulletNumberText.GetComponent<Text>().text = bulletNumber.ToString();
			firebutton.SetActive(true);
			break;
		case 4:
			yield return new WaitForSeconds(0.5f);
			this.transform.GetComponent<AudioSource>().enabled = false;
			this.transform.GetComponent<AudioSource>().enabled = true;
			transform.GetComponent<AudioSource>().clip = SoundOfGun[4];
			transform.GetComponent<AudioSource>().Play();
			currentGun.GetComponent<Animation>().Play("Reload");
			yield return new WaitForSeconds(3);
			// The refill is a fixed 50, whatever the starting count was.
			bulletNumber = 50;
			bulletNumberText.GetComponent<Text>().text = bulletNumber.ToString();
			this.transform.GetComponent<AudioSource>().enabled = false;
			this.transform.GetComponent<AudioSource>().enabled = true;
			transform.GetComponent<AudioSource>().clip = SoundOfGun[3];
			bulletNumberText.GetComponent<Text>().text = bulletNumber.ToString();
			firebutton.SetActive(true);
			break;
		}
	}
	public void ReloadGame()
	{
		Application.LoadLevel ("Menu");
	}
	public void gameOver()
	{
		Application.LoadLevel ("Gameover");
	}
	/// <summary>
	/// Waits 3 s after the winning kill before loading Gameover, the same scene that loads when
	/// ammo runs out.
	/// </summary>
	IEnumerator enemyGameOver()
	{
		yield return new WaitForSeconds(3f);
		Application.LoadLevel ("Gameover");
	}
}
