/*
 * Every frame, reads which stage the menu last opened and hides that many of the stage's lock
 * images as its saved cleared-level count.
 */
using UnityEngine;

public class LockLevel : MonoBehaviour {
	int worldIndex;
	int levelIndex;
	public GameObject[] lockimage1;
	public GameObject[] lockimage2;

	public static int worlds = 1;
	public static int levels = 8;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		switch (PlayerPrefs.GetInt("stage") ) {

		case 1:
			// For example, LevelClear1 of 3 hides lockimage1[0] through [2]; a stage value other
			// than 1 or 2 changes nothing.
			for(int i=0;i<=PlayerPrefs.GetInt ("LevelClear1")-1;i++ )
			{
				lockimage1[i].SetActive(false);
			}
			break;
		case 2:
			Debug.Log(PlayerPrefs.GetInt ("LevelClear2"));
			for(int i=0;i<=PlayerPrefs.GetInt ("LevelClear2")-1;i++ )
			{
				lockimage2[i].SetActive(false);
			}
			break;
		}
	}
}
