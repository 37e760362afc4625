/*
 * Picks the first panel of the main menu and sets the menu music volume. If
 * GameOverScript.isNextButton was set, the level panel opens directly and the flag is cleared;
 * otherwise the stage panel shows. Volume is 0.7 or 0 depending on the shared Setting.isSoundOff
 * flag. The remaining methods are button handlers that swap which panels are active.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

	public GameObject LoadingPanel;
	public GameObject stagePanel;
	public GameObject gunPanel;
	public GameObject aboutPanel;
	public GameObject leveltext;
	public GameObject levelpanel;
	void Start()
	{
		if(GameOverScript.isNextButton)
		{
			stagePanel.SetActive(false);
			levelpanel.SetActive(true);
			GameOverScript.isNextButton=false;

		}
		else
		{

			stagePanel.SetActive(true );
			levelpanel.SetActive(false);  
			// Clearing the flag in both branches ensures a later return to the menu starts at the
			// stage panel unless something sets it again.
			GameOverScript.isNextButton=false;
		}
		if(!Setting.isSoundOff)
		{
			transform.GetComponent<AudioSource>().volume = 0.7f;
		
		}
		else
		{
			transform.GetComponent<AudioSource>().volume =0f;
		}
	}
	public void quitGame()
	{
		Application.Quit ();
	}
	/// <summary>
	/// Behaves the same as LevelPanelOpen.
	/// </summary>
	public void playGame()
	{
		stagePanel.SetActive (false);
		levelpanel.SetActive(true);


	}

	 public 	void LevelPanelOpen()
	{
		stagePanel.SetActive (false);
		levelpanel.SetActive(true);
		  
	}


	public void goToAbout()
	{
		aboutPanel.SetActive (true);
		stagePanel.SetActive(false);

	}

	public void BackAboutButton()
	{
		stagePanel.SetActive(true);
		aboutPanel.SetActive(false);
	}

}
