/*
 * Initializes Unity Ads on enable, then checks every 0.5 seconds, starting after 2.1 seconds, and
 * shows one ad once it is ready.
 */
using UnityEngine;

public class AddGameScript : MonoBehaviour {
	void Start()
	{
		
	}
	void OnEnable()
	{
		UnityEngine.Advertisements.Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
		InvokeRepeating("ShowAd", 2.1f, 0.5f);
	}

	// Update is called once per frame
	void Update () {
		
	}
	void ShowAd()
	{
		if (UnityEngine.Advertisements.Advertisement.IsReady())
		{
			UnityEngine.Advertisements.Advertisement.Show();
			CancelInvoke("ShowAd");
		}
	}
}
