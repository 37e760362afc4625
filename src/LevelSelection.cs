/*
 * Unlocks level buttons up to the saved "Level" progress. Picking an unlocked level stores it in
 * EnemyPosition.gameLevel and swaps the level panel for the gun panel, and the back button returns
 * to the start panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour
{
	public GameObject[] LevelNumber;
	public GameObject LoadingPanel;
	public GameObject levelpanel;
	public GameObject GunPanel;
	public GameObject startPanel;

	void Start ()
	{
		// A missing key reads as 0, so the first run starts at level 1.
		if(PlayerPrefs.GetInt("Level") == 0)
		{
			PlayerPrefs.SetInt("Level",1);
		}

		if(PlayerPrefs.GetInt("Level") > 4)
		{
			PlayerPrefs.SetInt("Level",4);
		}
		// With Level 3, entries 0 to 2 get full alpha and their Lock child image is hidden, so
		// LevelNumber needs at least four entries.
		for(int i = 1 ; i <= PlayerPrefs.GetInt("Level"); i++)
		{
			Color alpha = LevelNumber[i-1].GetComponent<Image>().color;
			alpha.a = 1.0f;
			LevelNumber[i-1].GetComponent<Image>().color = alpha;
			LevelNumber[i-1].transform.FindChild("Lock").GetComponent<Image>().enabled = false;
		}
	}
	void Update ()
	{
	}
	/// <summary>
	/// Levels the selection.
	/// </summary>
	/// <param name="levelNew">Level new.</param>
	public void levelSelection(int levelNew)
	{
		if(levelNew <= PlayerPrefs.GetInt("Level") && levelNew < 5)
		{
			EnemyPosition.gameLevel = levelNew;
			GunPanel.SetActive(true);
			levelpanel.SetActive(false);
		}
	}
	public void levelBackButton()
	{
		levelpanel.SetActive(false);
		startPanel.SetActive(true);
	}
}
