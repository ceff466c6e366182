/*
 * Handles the in-game menu buttons: pausing and resuming the level, restarting it, returning home,
 * moving to the next level and opening a store page. Pause freezes time and mutes audio; Restart,
 * Next and Resume set both back to 1, while Home resets only time. Restart, Home and Next reload
 * the "Main" scene and pass state to it through PlayerPrefs keys ("level", "back", "levelN") and
 * the static backToLevels flag. Pause, Restart, Home and Next each then call a method by name on
 * the current Android activity.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Controlmanager : MonoBehaviour
{
    public GameObject Pausepanel;
    public GameObject pause, restart, home, next, resume;
    public GameObject loding;
    /// <summary>
    /// Static, so it keeps its value across the scene reload; Next sets it true and Home sets it
    /// false.
    /// </summary>
    public static bool backToLevels;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void rateus()
    {
        Application.OpenURL("https://play.google.com.APP_ID_PLACEHOLDER.");
    }
    public void Pause()
    {
       
        // Stops the level and mutes audio; Resume restores both to 1 and hides the panel.
        Pausepanel.SetActive(true);
        Time.timeScale = 0;
        AudioListener.volume = 0;
        // The using blocks dispose the Java class and activity references once the named activity
        // method has been called.
        using (AndroidJavaClass ajc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = ajc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("PauseCha");
            }
        }
    }
    public void Resume()
    {
        Time.timeScale = 1;
        AudioListener.volume = 1;
        Pausepanel.SetActive(false);
    }
    public void Restart()
    {
        Debug.Log("ChaPing");

        // Time and volume are reset before loading because a restart from the pause panel would
        // otherwise leave the new scene frozen and silent.
        Time.timeScale = 1;
        AudioListener.volume = 1;
        // back is set to 1 here and in Next; Home leaves it unchanged.
        PlayerPrefs.SetInt("back", 1);
        // The load is asynchronous, so the activity call below runs before the scene changes.
        SceneManager.LoadSceneAsync("Main");
        using (AndroidJavaClass ajc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = ajc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("RestartCha");
            }
        }

    }
    public void Home()
    {
            Debug.Log("ChaPing");
        
        backToLevels = false;
        Time.timeScale = 1;
        // LoadScene finishes on the next frame, so the activity call below still runs from this
        // scene.
        SceneManager.LoadScene("Main");
        using (AndroidJavaClass ajc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = ajc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("ChaPing");
            }
        }
    }
    public void Next()
    {
        backToLevels = true;
        // Each check reads level afresh. For a level N from 1 to 24 the key levelN+1 is marked
        // unlocked, so level 7 unlocks level8. A stored level of 0, which GetInt also returns when
        // the key is absent, unlocks nothing and is then advanced to 1.
        if (PlayerPrefs.GetInt("level") == 1)
        {
            PlayerPrefs.SetString("level2", "unlocked");
        }
        if (PlayerPrefs.GetInt("level") == 2)
        {
            PlayerPrefs.SetString("level3", "unlocked");
        }
        if (PlayerPrefs.GetInt("level") == 3)
        {
            PlayerPrefs.SetString("level4", "unlocked");
        }
        if (PlayerPrefs.GetInt("level") == 4)
        {
            PlayerPrefs.SetString("level5", "unlocked");
        }
        if (PlayerPrefs.GetInt("level") == 5)
        {
            PlayerPrefs.SetString("level6", "unlocked");
        }
        if (PlayerPrefs.GetInt("level") == 6)
        {
            PlayerPrefs.SetString("level7", "unlocked");
        }
        if (PlayerPrefs.GetInt("level") == 7)
        {
            PlayerPrefs.SetString("level8", "unlocked");
        }
        if (PlayerPrefs.GetInt("level") == 8)
        {
            PlayerPrefs.SetString("level9", "unlocked");
        }
        if (PlayerPrefs.GetInt("level") == 9)
        {
            PlayerPrefs.SetString("level10", "unlocked");
        }
        if (PlayerPrefs.GetInt("level") == 10)
        {
            PlayerPrefs.SetString("level11", "unlocked");
        }
        if (PlayerPrefs.GetInt("level") == 11)
        {
            PlayerPrefs.SetString("level12", "unlocked");
        }
        if (PlayerPrefs.GetInt("level") == 12)
        {
            PlayerPrefs.SetString("level13", "unlocked");
        }
        if (PlayerPrefs.GetInt("level") == 13)
        {
            PlayerPrefs.SetString("level14", "unlocked");
        }
        if (PlayerPrefs.GetInt("level") == 14)
        {
            PlayerPrefs.SetString("level15", "unlocked");
        }
        if (PlayerPrefs.GetInt("level") == 15)
        {
            PlayerPrefs.SetString("level16", "unlocked");
        }
        if (PlayerPrefs.GetInt("level") == 16)
        {
            PlayerPrefs.SetString("level17", "unlocked");
        }
        if (PlayerPrefs.GetInt("level") == 17)
        {
            PlayerPrefs.SetString("level18", "unlocked");
        }
        if (PlayerPrefs.GetInt("level") == 18)
        {
            PlayerPrefs.SetString("level19", "unlocked");
        }
        if (PlayerPrefs.GetInt("level") == 19)
        {
            PlayerPrefs.SetString("level20", "unlocked");
        }
        if (PlayerPrefs.GetInt("level") == 20)
        {
            PlayerPrefs.SetString("level21", "unlocked");
        }
        if (PlayerPrefs.GetInt("level") == 21)
        {
            PlayerPrefs.SetString("level22", "unlocked");
        }
        if (PlayerPrefs.GetInt("level") == 22)
        {
            PlayerPrefs.SetString("level23", "unlocked");
        }
        if (PlayerPrefs.GetInt("level") == 23)
        {
            PlayerPrefs.SetString("level24", "unlocked");
        }
        if (PlayerPrefs.GetInt("level") == 24)
        {
            PlayerPrefs.SetString("level25", "unlocked");
        }
        // After level 25 the counter is set to 0, so the increment below wraps it to 1 and no
        // level26 key is written.
        if (PlayerPrefs.GetInt("level") == 25)
        {
            PlayerPrefs.SetInt("level", 0);
        }
        loding.SetActive(true);
        // Advances the current level, so 7 becomes 8 and the reloaded Main scene starts the next
        // one.
        PlayerPrefs.SetInt("level", PlayerPrefs.GetInt("level") + 1);

        Time.timeScale = 1;
        AudioListener.volume = 1;
        PlayerPrefs.SetInt("back", 1);
        SceneManager.LoadScene("Main");
        Debug.Log("一个插屏");
        using (AndroidJavaClass ajc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = ajc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("RestartCha");
            }
        }
    }
}
