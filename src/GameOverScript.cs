/*
 * Shows the end-of-round screen. It sets the music volume from the sound setting and judges the
 * mission by comparing Shoot.zombiNumber with a kill target for each level. It then stores
 * progress under the PlayerPrefs key "Level" and sets the Next button's opacity. The button
 * handlers load scenes or swap the purchase panel in and out. Start must run before
 * nextLevelButton, because the alpha set in Start is what nextLevelButton checks to decide whether
 * to act.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverScript : MonoBehaviour {
    public GameObject missionText;

    public GameObject nextButton;
    public GameObject playAgainButton;
    public GameObject quitButton;
    public GameObject menuButton;
    public GameObject purchaseButton;
    public GameObject inappPurchaseBox;
    /// <summary>
    /// Set true only by nextLevelButton, just before Menu loads; nothing here resets it.
    /// </summary>
    public static bool isNextButton = false;

    // Use this for initialization
    void Start ()
    {
        if (!Setting.isSoundOff)
            transform.GetComponent<AudioSource> ().volume = 0.4f;
        else
            transform.GetComponent<AudioSource> ().volume = 0f;
        // Levels 1 to 4 need 5, 12, 20 and 25 kills; any other level leaves the text as the scene
        // had it.
        switch (EnemyPosition.gameLevel) {
        case 1:
            // The check is exact equality, so a count above the target also gives a fail.
            if (Shoot.zombiNumber == 5) {
                missionText.GetComponent<Text> ().text = "Mission Success";
            } else {
                missionText.GetComponent<Text> ().text = "Mission fail";
            }
            break;
        case 2:
            if (Shoot.zombiNumber == 12) {
                missionText.GetComponent<Text> ().text = "Mission Success";
            } else {
                missionText.GetComponent<Text> ().text = "Mission fail";
            }
            break;
        case 3:
            if (Shoot.zombiNumber == 20) {
                missionText.GetComponent<Text> ().text = "Mission Success";
            } else {
                missionText.GetComponent<Text> ().text = "Mission fail";
            }
            break;
        case 4:
            if (Shoot.zombiNumber == 25) {
                missionText.GetComponent<Text> ().text = "Mission Success";
            } else {
                missionText.GetComponent<Text> ().text = "Mission fail";
            }
            break;
        default:
            break;
        }
        // A success moves gameLevel on to the next level before saving, so the later checks and
        // PlayAgainButton see the level after the one just played. It is saved only when it is
        // above the saved level, so a replayed earlier level locks nothing again.
        if (missionText.GetComponent<Text> ().text == "Mission Success") {
            EnemyPosition.gameLevel++;
            if (EnemyPosition.gameLevel > PlayerPrefs.GetInt ("Level"))
                PlayerPrefs.SetInt ("Level", EnemyPosition.gameLevel);


        }
        // After a success, Next turns fully opaque while the new level is unlocked and at most 4.
        // For example, winning level 2 makes gameLevel 3, so the alpha is 1, while winning level 4
        // makes it 5, which dims the button. After a fail, Next is opaque only if a later level is
        // already saved.
        if (EnemyPosition.gameLevel <= PlayerPrefs.GetInt ("Level") && EnemyPosition.gameLevel <= 4 && missionText.GetComponent<Text> ().text == "Mission Success")
            nextButton.GetComponent<Text> ().color = new Color (nextButton.GetComponent<Text> ().color.r, nextButton.GetComponent<Text> ().color.g, nextButton.GetComponent<Text> ().color.b, 1);
        else if (EnemyPosition.gameLevel < PlayerPrefs.GetInt ("Level") && EnemyPosition.gameLevel <= 4 && missionText.GetComponent<Text> ().text == "Mission fail")
            nextButton.GetComponent<Text> ().color = new Color (nextButton.GetComponent<Text> ().color.r, nextButton.GetComponent<Text> ().color.g, nextButton.GetComponent<Text> ().color.b, 1);
        else
            nextButton.GetComponent<Text> ().color = new Color (nextButton.GetComponent<Text> ().color.r, nextButton.GetComponent<Text> ().color.g, nextButton.GetComponent<Text> ().color.b, 0.2f);

        // A fail on level 4 dims Next even when a higher level is saved.
        if (EnemyPosition.gameLevel == 4 && missionText.GetComponent<Text> ().text == "Mission fail")
            nextButton.GetComponent<Text> ().color = new Color (nextButton.GetComponent<Text> ().color.r, nextButton.GetComponent<Text> ().color.g, nextButton.GetComponent<Text> ().color.b, 0.2f);

    }
	
    // Update is called once per frame
    void Update () {
        
    }

    public void PlayAgainButton ()
    {
        // Undoes the increment made in Start so the level just played reloads; winning level 3
        // made it 4, and this returns it to 3.
        if (missionText.GetComponent<Text> ().text == "Mission Success")
            EnemyPosition.gameLevel--;
        Application.LoadLevel ("GamePlay"); 
    }

    public void MenuButton ()
    {
        Application.LoadLevel ("Menu");
    }

    public void QuitButton ()
    {
        Application.Quit ();
    }

    public void nextLevelButton ()
    {
        // The 0.3 cutoff separates the alpha values 1 and 0.2 set in Start, so a dimmed button
        // does nothing.
        if (nextButton.GetComponent<Text> ().color.a > 0.3f) {
            isNextButton = true;
            Application.LoadLevel ("Menu");
        }


    }
    /// <summary>
    /// Hides the five other controls and shows the purchase box; backAppPurchase reverses exactly
    /// these six calls.
    /// </summary>
    public void purchaseCoinAndTime ()
    {
        playAgainButton.SetActive (false);
        nextButton.SetActive (false);
        quitButton.SetActive (false);
        menuButton.SetActive (false);
        purchaseButton.SetActive (false);
        inappPurchaseBox.SetActive (true);
    }
    public void backAppPurchase ()
    {
        playAgainButton.SetActive (true);
        nextButton.SetActive (true);
        quitButton.SetActive (true);
        menuButton.SetActive (true);
        purchaseButton.SetActive (true);
        inappPurchaseBox.SetActive (false);
    }
}
