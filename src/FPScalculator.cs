/*
 * Counts frames in one-second windows of level time and shows the count from the last finished
 * window in a GUIText.
 */
using UnityEngine;

public class FPScalculator : MonoBehaviour {
    float timeA;
    public int fps;
    public int lastFPS;
    public GUIText fpsdis;
	// Use this for initialization
	void Start () {
        timeA = Time.timeSinceLevelLoad;	
	}
	
	// Update is called once per frame
	void Update () {
        if (Time.timeSinceLevelLoad - timeA <= 1)
        {
            fps++;
        }
        else
        {
            // The +1 counts the frame that closes the window. lastFPS stays 0 until the first
            // second has passed.
            lastFPS = fps+1;
            timeA = Time.timeSinceLevelLoad;
            fps = 0;
        }
        fpsdis.text = lastFPS.ToString();
	}
}
