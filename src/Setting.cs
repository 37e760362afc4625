/*
 * Holds the in-game sound switch and a small pause menu. The static isSoundOff flag is shared with
 * MainMenu. Start applies it to the gun's and panel's audio sources and shows the matching sound
 * button. openSetting toggles the reload, menu and play-again buttons, with isOpen recording
 * whether the next press opens them. Either sound handler sets volumes and the flag, then closes
 * that menu. reloadButton shows the loading panel and reloads the GamePlay scene after two
 * seconds.
 */
using UnityEngine;
using System.Collections;

public class Setting : MonoBehaviour {
	/// <summary>
	/// Static, so the choice survives scene loads and is read by MainMenu without a reference.
	/// </summary>
	public static bool isSoundOff;
	public GameObject soundButton;
	public GameObject noSoundButton;
	public  GameObject destinationPanel;
	public GameObject reload;
	public GameObject menu;
	public GameObject playagain;
	public GameObject playerGun;
	public GameObject loadingPanel;
	/// <summary>
	/// True means the three menu buttons are hidden and the next openSetting call will show them.
	/// </summary>
	bool isOpen;

	void Start()
	{
		isOpen=true;
		if(!isSoundOff)
		{
			playerGun.GetComponent<AudioSource>().volume=1;
			// The panel's source plays at 0.4 while the gun's plays at full volume.
			destinationPanel.GetComponent<AudioSource>().volume=0.4f;
			soundButton.gameObject.SetActive(true);
			noSoundButton.gameObject.SetActive(false);
		}
		else
		{
			playerGun.GetComponent<AudioSource>().volume=0;
			destinationPanel.GetComponent<AudioSource>().volume=0;
			soundButton.gameObject.SetActive(false);
			noSoundButton.gameObject.SetActive(true);
		}


	}
	void Update()
	{


	}

	public void openSetting()
	{
		if(isOpen)
		{
			reload.SetActive(true);
			menu.SetActive(true);
			playagain.SetActive(true);
			isOpen=false;
		}
		else
		{

			reload.SetActive(false);
			menu.SetActive(false);
			playagain.SetActive(false);
			isOpen=true;
		}

	}

	public void soundOffSetting()
	{
		playerGun.GetComponent<AudioSource>().volume=0;
		destinationPanel.GetComponent<AudioSource>().volume=0;
		isSoundOff=true;
		soundButton.gameObject.SetActive(false);
		noSoundButton.gameObject.SetActive(true);
		
		reload.SetActive(false);
		menu.SetActive(false);
		playagain.SetActive(false);
		// Resetting to true matches the menu just being hidden, so the next openSetting opens it.
		isOpen=true;

	}
	public void soundOnSetting()
	{
		Debug.Log("djbdkgnvdjkl");
		playerGun.GetComponent<AudioSource>().volume=1;
		destinationPanel.GetComponent<AudioSource>().volume=0.4f;
		isSoundOff=false;
		
		soundButton.gameObject.SetActive(true);
		noSoundButton.gameObject.SetActive(false);

		reload.SetActive(false);
		menu.SetActive(false);
		playagain.SetActive(false);
		isOpen=true;

	}


	public void reloadButton()
	{
				loadingPanel.SetActive(true);			
				StartCoroutine(newSceen());
	}
	/// <summary>
	/// The two-second wait gives the loading panel time to show before the scene load starts.
	/// </summary>
	private IEnumerator newSceen()
	{		
				yield return new WaitForSeconds(2);
				Application.LoadLevelAsync("GamePlay");
	}

}
