/*
 * Reads the saved star count and the best time in seconds from per-level PlayerPrefs keys, logs
 * both, then sets that many star images to the filled sprite and writes the time as minutes and
 * seconds; missing keys read as 0.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Fills the stars and best time for the level named by this object's name; an unmatched name shows
/// no stars and 0:00.
/// </summary>
public class LevelsButtons : MonoBehaviour {

	public List<GameObject> starsTaken;
	public Text bestTimeText;
	public Sprite filledStar;
	static bool isUnlocked;
	// Use this for initialization
	void Start () {
		int stars = 0;
		int time = 0;
		if (this.gameObject.name == "Level1") {
			stars = PlayerPrefs.GetInt ("Level1Stars");
			time = PlayerPrefs.GetInt ("Level1TimeTaken");
			print ("Level1: " + stars + "," + time);
		} else if (this.gameObject.name == "Level2") {
			stars = PlayerPrefs.GetInt ("Level2Stars");
			time = PlayerPrefs.GetInt ("Level2TimeTaken");
			print ("Level2: " + stars + "," + time);
		} else if (this.gameObject.name == "Level3") {
			stars = PlayerPrefs.GetInt ("Level3Stars");
			time = PlayerPrefs.GetInt ("Level3TimeTaken");
			print ("Level3: " + stars + "," + time);
		} else if (this.gameObject.name == "Level4") {
			stars = PlayerPrefs.GetInt ("Level4Stars");
			time = PlayerPrefs.GetInt ("Level4TimeTaken");
			print ("Level4: " + stars + "," + time);
		} else if (this.gameObject.name == "Level5") {
			stars = PlayerPrefs.GetInt ("Level5Stars");
			time = PlayerPrefs.GetInt ("Level5TimeTaken");
			print ("Level5: " + stars + "," + time);
		}
			
		// Stars fill from the first slot upward, so a count of 0 leaves every star empty.
		for(int i=0;i<stars;i++)
		{
            starsTaken[i].GetComponentInChildren<Image>().sprite = filledStar;
		}
		// Integer division gives the minutes and the remainder gives zero-padded seconds, so 125
		// seconds shows as 2:05.
		bestTimeText.text = "Best Time: " + time / 60 + ":" + (time % 60).ToString ("00");
	
	}
}
