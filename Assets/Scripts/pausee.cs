/*
 * Pauses and resumes gameplay from UI buttons by setting Time.timeScale, toggling the pause panel
 * and a static paused flag, and showing or hiding ads. Every scene-changing action restores time
 * scale 1 first, because the time scale carries over into the loaded scene.
 */
using UnityEngine;

public class pausee : MonoBehaviour
{

    public GameObject pause;

    public static bool ispaused;

    public bool ok;


    public void resume()
    {
        Time.timeScale = 1;
        pause.SetActive(false);
        AdsManager.HideBanner();
        ispaused = false;
        
    }
    public void onclickpause()
    {
        // Zero time scale freezes time-based movement and physics.
        Time.timeScale = 0;
            pause.SetActive(true);
            ispaused = true;
            print("PausedBtn");
            AdsManager.ShowHeyzapInterstitial();
            AdsManager.ShowBanner();
       
    }
    public void Replay()
    {

        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevel);
        AdsManager.HideBanner();
        

    }
    public void MainPanel()
    {
        Time.timeScale = 1;
        Application.LoadLevel("Home");
        AdsManager.HideBanner();
    }
    public void NextLevel()
    {
        Time.timeScale = 1;
        // Loads the next scene by build index, e.g. from index 3 to 4.
        Application.LoadLevel(Application.loadedLevel+1);
        AdsManager.HideBanner();
    }
    void Start()
    {

        ok = false;

        // Static values persist across scene loads, so the flag is reset here.
        ispaused = false;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
