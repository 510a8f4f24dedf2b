/*
 * Drives the main menu: it switches between the home, stage-select, two level-select and quit
 * panels, treats Escape as a back button, toggles the menu music, shows ads through AdsManager,
 * startapp and Unityadd, and loads level scenes by build index unless a lock image blocks them.
 * The stage buttons save the chosen stage under the stage key, which LockLevel reads.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour 
{

	public GameObject scenes;
	public  GameObject firststagepanel;
	public GameObject secondstagepanel;
	public GameObject Home;
	public AdManager Unityadd; 
	public GameObject QuitPanel;

	public GameObject[] lockImg;

	private AudioSource audioSource;
	public GameObject soundONButton;
	public GameObject soundOFFButton;

	/// <summary>
	/// Music starts in Awake, before Start runs, and this source is the one the sound buttons later
	/// pause and play.
	/// </summary>
	void Awake()
	{
		audioSource= GetComponent <AudioSource>();
		audioSource.Play(); 
	}

	// Use this for initialization
	void Start()
	{
		// The menu opens with music playing, so only the sound-on button is shown.
		soundOFFButton.SetActive(false);
		Debug.Log("MainPanel");
		// On opening, asks Unityadd for an ad, shows the startapp top banner and hides the
		// AdsManager banner.
		Unityadd.ShowAd(string.Empty); 
		startapp.bannertop();
		AdsManager.HideBanner();
	
	}

	void Update()
	{
		// Escape acts as back; each branch matches one exact mix of visible panels, and any other
		// mix does nothing.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			// Only home is showing, so Escape opens the quit dialog.
			if (Home.activeSelf && !scenes.activeSelf && !firststagepanel.activeSelf
			    && !secondstagepanel.activeSelf) {	
				exitPanel ();
				print ("quit excape");
			}
			else if (!Home.activeSelf && !scenes.activeSelf && !firststagepanel.activeSelf
			         && !secondstagepanel.activeSelf) {	
				// No panel is showing, which means the quit dialog is open, so Escape closes it
				// and returns home.
				No ();
			}		
			else if (!Home.activeSelf && scenes.activeSelf && !firststagepanel.activeSelf
			         && !secondstagepanel.activeSelf) {	
				// From stage select, Escape goes back to home.
				Home.SetActive (true);
				scenes.SetActive (false);
				AdsManager.ShowAdmobInterstitial();
				print ("escap home");
			}
			else if (!Home.activeSelf && !scenes.activeSelf && firststagepanel.activeSelf
			         && !secondstagepanel.activeSelf) {	
				// From the first level select, Escape goes back to stage select.
				firststagepanel.SetActive (false);
				scenes.SetActive (true);
				print ("1 secen to Stage ");
				AdsManager.ShowAdmobInterstitial();
			
			}
			else if (!Home.activeSelf && !scenes.activeSelf && !firststagepanel.activeSelf
			         && secondstagepanel.activeSelf) {	
				// From the second level select, Escape goes back to stage select.
				scenes.SetActive (true);
				secondstagepanel.SetActive (false);
				print ("2 Scene to Stage");
				AdsManager.ShowAdmobInterstitial();
			
			}
		}
	}

	public void bckHomebtn()
	{
		Home.SetActive (true);
		scenes.SetActive (false);
		firststagepanel.SetActive (false);
		secondstagepanel.SetActive (false); 	 
	}

	public void bckStagebtn()	
	{
		scenes.SetActive (true);		
		firststagepanel.SetActive (false);	
		secondstagepanel.SetActive (false);
	}


	public void scenespanel()
	{
		print ("Stage Panel");
		scenes.SetActive (true);
		Home.SetActive (false);
		AdsManager.ShowHeyzapInterstitial();
			
	}
	
	public void firststagpanel ()
	{
		// Saves stage 1 so that LockLevel knows which lock images to hide.
		PlayerPrefs.SetInt ("stage",1);		
		firststagepanel.SetActive (true);
		scenes.SetActive (false);
		Debug.Log("Fist Panel");		
		AdsManager.ShowAdmobInterstitial();
		Unityadd.ShowAd(string.Empty); 
	}
	public void secondstagpanel ()
	{
		PlayerPrefs.SetInt ("stage",2);
		secondstagepanel.SetActive (true);
		scenes.SetActive (false);
		Debug.Log("Secend Panel");		
		AdsManager.ShowAdmobInterstitial(); 	
		Unityadd.ShowAd(string.Empty); 
	}
		
	public void yes()
	{
		// Runs from the quit dialog's yes button; Application.Quit has no effect in the editor.
		Application.Quit (); 
	}
	
	public void No()
	{
		QuitPanel.SetActive (false);
		Home.SetActive(true);
		scenes.SetActive(false);
	}
	
	/// <summary>
	/// Hiding home and stage select while the dialog shows leaves the state that the Escape
	/// handler's second branch reads as the dialog being open.
	/// </summary>
	public void exitPanel()
	{
		QuitPanel.SetActive (true);
		Home.SetActive(false);
		scenes.SetActive(false);
		print ("exit");
		AdsManager.ShowAdmobInterstitial();
	}
	public void More()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample+Studio+Dev");
	}

	/// <summary>
	/// SoundOn pauses the music and swaps to the off button; SoundOff swaps back and calls Play
	/// again.
	/// </summary>
	public void SoundOn()
	{
		soundONButton.SetActive(false);
		soundOFFButton.SetActive(true);
		audioSource.Pause();
	}

	public void SoundOff()
	{
		soundONButton.SetActive(true);
		soundOFFButton.SetActive(false);
		audioSource.Play();
	}

	#region Stage 1 level selector
	/// <summary>
	/// Stage 1 buttons load scene N by build index, and level N from 2 upward is blocked while
	/// lockImg[N-2] is active; level 1 has no lock check.
	/// </summary>
	public void level1() {
		Application.LoadLevel(1);
		startapp.hidebannertop();
		AdsManager.HideBanner();
	}
	
	/// <summary>
	/// An active lock image makes this press do nothing.
	/// </summary>
	public void level2() {
		if (lockImg [0].activeInHierarchy) {
			
		} else {
			Application.LoadLevel (2);
			startapp.hidebannertop ();
			AdsManager.HideBanner ();
		}
		
	}
	
	
	public void level3() {
		if (lockImg [1].activeInHierarchy) {
			
		} else {
			Application.LoadLevel (3);
			startapp.hidebannertop ();
			AdsManager.HideBanner ();
		}
		
	}
	
	
	public void level4() {
		if (lockImg [2].activeInHierarchy) {
			
		} else {
			Application.LoadLevel (4);
			startapp.hidebannertop ();
			AdsManager.HideBanner ();
		}
		
	}
	
	
	public void level5() {
		if (lockImg [3].activeInHierarchy) {
			
		} else {
			Application.LoadLevel (5);
			startapp.hidebannertop ();
			AdsManager.HideBanner ();
		}
		
	}
	
	
	public void level6() {
		if (lockImg [4].activeInHierarchy) {
			
		} else {
			Application.LoadLevel (6);
			startapp.hidebannertop ();
			AdsManager.HideBanner ();
		}
		
	}
	
	
	public void level7() {
		if (lockImg [5].activeInHierarchy) {
			
		} else {
			Application.LoadLevel (7);
			startapp.hidebannertop ();
			AdsManager.HideBanner ();
		}
		
	}
	
	
	public void level8() {
		if (lockImg [6].activeInHierarchy) {
			
		} else {
			Application.LoadLevel (8);
			startapp.hidebannertop ();
			AdsManager.HideBanner ();
		} 
	}
	
	
	public void level9() {
		if (lockImg [7].activeInHierarchy) {
			
		} else {
			Application.LoadLevel (9);
			startapp.hidebannertop ();
			AdsManager.HideBanner ();
		}
		
	}
	
	
	public void level10() {
		if (lockImg [8].activeInHierarchy) {
			
		} else {
			Application.LoadLevel (10);
			startapp.hidebannertop ();
			AdsManager.HideBanner ();
		}
		
	}
	#endregion


	#region Stage 2 level selector
	/// <summary>
	/// Stage 2 buttons use scenes 11 to 20, and Slevel N from 2 upward checks lockImg[N+7], so
	/// Slevel2 checks index 9 and loads scene 12.
	/// </summary>
	public void Slevel1() {
		Application.LoadLevel(11);
		startapp.hidebannertop();
		AdsManager.HideBanner();
	}
	
	public void Slevel2() {
		if (lockImg [9].activeInHierarchy) {
			
		} else {
			Application.LoadLevel (12);
			startapp.hidebannertop ();
			AdsManager.HideBanner ();
		}
		
	}
	
	
	public void Slevel3() {
		if (lockImg [10].activeInHierarchy) {
			
		} else {
			Application.LoadLevel (13);
			startapp.hidebannertop ();
			AdsManager.HideBanner ();
		}
		
	}
	
	
	public void Slevel4() {
		if (lockImg [11].activeInHierarchy) {
			
		} else {
			Application.LoadLevel (14);
			startapp.hidebannertop ();
			AdsManager.HideBanner ();
		}
		
	}
	
	
	public void Slevel5() {
		if (lockImg [12].activeInHierarchy) {
			
		} else {
			Application.LoadLevel (15);
			startapp.hidebannertop ();
			AdsManager.HideBanner ();
		}
		
	}
	
	
	public void Slevel6() {
		if (lockImg [13].activeInHierarchy) {
			
		} else {
			Application.LoadLevel (16);
			startapp.hidebannertop ();
			AdsManager.HideBanner ();
		}
		
	}
	
	
	public void Slevel7() {
		if (lockImg [14].activeInHierarchy) {
			
		} else {
			Application.LoadLevel (17);
			startapp.hidebannertop ();
			AdsManager.HideBanner ();
		}
		
	}
	
	
	public void Slevel8() {
		if (lockImg [15].activeInHierarchy) {
			
		} else {
			Application.LoadLevel (18);
			startapp.hidebannertop ();
			AdsManager.HideBanner ();
		} 
	}
	
	
	public void Slevel9() {
		if (lockImg [16].activeInHierarchy) {
			
		} else {
			Application.LoadLevel (19);
			startapp.hidebannertop ();
			AdsManager.HideBanner ();
		}
		
	}
	
	
	public void Slevel10() {
		if (lockImg [17].activeInHierarchy) {
			
		} else {
			Application.LoadLevel (20);
			startapp.hidebannertop ();
			AdsManager.HideBanner ();
		}
		
	}
	#endregion
}
