/*
 * Test screen for ads: it shows the banner at start and draws three 100-pixel square buttons
 * stacked at y 0, 120 and 240, each showing a different interstitial through AdsManager.
 */
using UnityEngine;

public class NewBehaviourScript : MonoBehaviour {

	// Use this for initialization
	void Start ()
     {
       AdsManager.ShowBanner();
	
	}
	
	// Update is called once per frame
	void Update ()
     {
	
	}
    void OnGUI()
    {
        if(GUI.Button(new Rect(0,0,100,100),"Admob Interstial"))
        {
            AdsManager.ShowAdmobInterstitial();
        }

        if(GUI.Button(new Rect(0,120, 100,100),"leadbolt"))
        {
            AdsManager.ShowLeadboltInterstial();
        }
        if(GUI.Button(new Rect(0,240,100,100), "hyzape"))
        {
            AdsManager.ShowHeyzapInterstitial();
        }
       
    }



}
