/*
 * Public handlers that switch scenes by name or build index through Application.LoadLevel, reset
 * time scale on reload, set a few PlayerPrefs flags, quit, or open a store page.
 */
using System;
using UnityEngine;

[Serializable]
public class Functions : MonoBehaviour
{
    public virtual void loadGame()
    {
        Application.LoadLevel("car");
        PlayerPrefs.SetInt("ad", 0);
        PlayerPrefs.SetInt("banner", 1);
    }

    public virtual void loadlevel2()
    {
        Application.LoadLevel("level2");
    }

    public virtual void Reload()
    {
        // Time.timeScale is global and survives scene loads, so it must be restored here.
        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevel);
    }

    public virtual void loadMenu()
    {
        Application.LoadLevel("Home");
    }

    public virtual void next()
    {
        // Loads by build order: from build index 2 this loads index 3.
        Application.LoadLevel(Application.loadedLevel + 1);
    }

    public virtual void quit()
    {
        Application.Quit();
        PlayerPrefs.SetInt("quit", 1);
    }

    public virtual void loadGame1()
    {
        Application.LoadLevel("Game1");
    }

    public virtual void RateIt()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.quatanor.car.stunt");
    }

    public virtual void Main()
    {
    }
}
