/*
 * Level-select menu logic: each levelN button handler records the chosen level number in the
 * static levelnum and in the "level" PlayerPrefs key, shows the load overlay, and after a 2.5 s
 * delay loads the gameplay scene asynchronously. Before that delay ends it calls Cha, which
 * invokes the Android activity method LoadingCha through the Unity player bridge. Start reopens
 * the levels panel once when the stored "back" flag is 1, and clears the flag so later starts
 * don't reopen it unless something writes 1 again. Back returns from the levels panel to the home
 * panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Levels : MonoBehaviour
{
    public static bool Levelpanelactive;
    public GameObject Levelpanel;
    public GameObject load;
    /// <summary>
    /// Static, so the chosen number keeps its value across the scene change the level handlers
    /// start; for example level14 leaves it at 14.
    /// </summary>
    public static int levelnum;
    public static bool switchPanel;
    public GameObject home;
    public GameObject levelspanel;
	// Use this for initialization
	void Start () {
		
        // A stored "back" value of 1 opens the levels panel directly; a missing key reads as 0 and
        // leaves the panels as the scene set them.
        if(PlayerPrefs.GetInt("back")==1)
        {
            levelspanel.SetActive(true);
            // Cleared right away, so the panel opens on this one start only.
            PlayerPrefs.SetInt("back", 0);
        }
	}

	// Update is called once per frame
	void Update () {
		
	}
    public void  PanelActive()
    {
        Levelpanel.SetActive(true);
    }
    /// <summary>
    /// Called by name through Invoke from every level handler, so renaming it breaks those calls
    /// without a compile error. The scene named "gameplay" must be in the build's scene list.
    /// </summary>
    public void gameplay()
    {
        SceneManager.LoadSceneAsync("gameplay");
    }
    
    /// <summary>
    /// All levelN handlers follow these same steps and differ in the number they store; level1
    /// stores 1 in both levelnum and the "level" key.
    /// </summary>
    public void level1()
    {
        switchPanel = true;
        levelnum = 1;
        load.SetActive(true);
        // Invoke counts scaled time, so timeScale is set to 1 first; if the game was left paused
        // at 0, for example by the failure sequence in trigger, the 2.5 s delay would never end
        // and the scene would not load.
        Time.timeScale = 1;
        PlayerPrefs.SetInt("level" , 1);
        // The 2.5 s wait keeps the load overlay on screen before the scene switch begins.
        Invoke("gameplay", 2.5f);
        // Cha runs at once, not after the delay, so the Android call happens while the overlay is
        // showing.
        Cha();
    }
    public void level2()
    {
        switchPanel = true;
        levelnum = 2;
        load.SetActive(true);
        Time.timeScale = 1;
        PlayerPrefs.SetInt("level",2);
        Invoke("gameplay", 2.5f);
        Cha();
    }
    public void level3()
    {
        levelnum = 3;
        load.SetActive(true);
        Time.timeScale = 1;
        PlayerPrefs.SetInt("level", 3);
        Invoke("gameplay", 2.5f);
        Cha();
    }
    public void level4()
    {
        levelnum = 4;
        load.SetActive(true);
        Time.timeScale = 1;
        PlayerPrefs.SetInt("level", 4);
        Invoke("gameplay", 2.5f);
        Cha();
    }
    public void level5()
    {
        levelnum = 5;
        load.SetActive(true);
        Time.timeScale = 1;
        PlayerPrefs.SetInt("level", 5);
        Invoke("gameplay", 2.5f);
        Cha();
    }
    public void level6()
    {
        levelnum = 6;
        load.SetActive(true);
        Time.timeScale = 1;
        PlayerPrefs.SetInt("level", 6);
        Invoke("gameplay", 2.5f);
        Cha();
    }
    public void level7()
    {
        levelnum = 7;
        load.SetActive(true);
        Time.timeScale = 1;
        PlayerPrefs.SetInt("level", 7);
        Invoke("gameplay", 2.5f);
        Cha();
    }
    public void level8()
    {
        levelnum = 8;
        load.SetActive(true);
        Time.timeScale = 1;
        PlayerPrefs.SetInt("level", 8);
        Invoke("gameplay", 2.5f);
        Cha();
    }
    public void level9()
    {
        levelnum = 9;
        load.SetActive(true);
        Time.timeScale = 1;
        PlayerPrefs.SetInt("level", 9);
        Invoke("gameplay", 2.5f);
        Cha();
    }
    public void level10()
    {
        levelnum = 10;
        load.SetActive(true);
        Time.timeScale = 1;
        PlayerPrefs.SetInt("level", 10);
        Invoke("gameplay", 2.5f);
        Cha();
    }
    public void level11()
    {
        levelnum = 11;
        load.SetActive(true);
        Time.timeScale = 1;
        PlayerPrefs.SetInt("level", 11);
        Invoke("gameplay", 2.5f);
        Cha();
    }
    public void level12()
    {
        levelnum = 12;
        load.SetActive(true);
        Time.timeScale = 1;
        PlayerPrefs.SetInt("level", 12);
        Invoke("gameplay", 2.5f);
        Cha();
    }
    public void level13()
    {
        levelnum = 13;
        load.SetActive(true);
        Time.timeScale = 1;
        PlayerPrefs.SetInt("level", 13);
        Invoke("gameplay", 2.5f);
        Cha();
    }
    public void level14()
    {
        levelnum = 14;
        load.SetActive(true);
        Time.timeScale = 1;
        PlayerPrefs.SetInt("level", 14);
        Invoke("gameplay", 2.5f);
        Cha();
    }
    public void level15()
    {
        levelnum = 15;
        load.SetActive(true);
        Time.timeScale = 1;
        PlayerPrefs.SetInt("level", 15);
        Invoke("gameplay", 2.5f);
        Cha();
    }
    public void level16()
    {
        switchPanel = true;
        levelnum = 16;
        load.SetActive(true);
        Time.timeScale = 1;
        PlayerPrefs.SetInt("level", 16);
        Invoke("gameplay", 2.5f);
        Cha();
    }
    public void level17()
    {
        switchPanel = true;
        levelnum = 17;
        load.SetActive(true);
        Time.timeScale = 1;
        PlayerPrefs.SetInt("level" , 17);
        Invoke("gameplay", 2.5f);
        Cha();
    }
    public void level18()
    {
        switchPanel = true;
        levelnum = 18;
        load.SetActive(true);
        Time.timeScale = 1;
        PlayerPrefs.SetInt("level", 18);
        Invoke("gameplay", 2.5f);
        Cha();
    }
    public void level19()
    {
        switchPanel = true;
        levelnum = 19;
        load.SetActive(true);
        Time.timeScale = 1;
        PlayerPrefs.SetInt("level", 19);
        Invoke("gameplay", 2.5f);
        Cha();
    }
    public void level20()
    {
        switchPanel = true;
        levelnum = 20;
        load.SetActive(true);
        Time.timeScale = 1;
        PlayerPrefs.SetInt("level", 20);
        Invoke("gameplay", 2.5f);
        Cha();
    }
    public void level21()
    {
        switchPanel = true;
        levelnum = 21;
        load.SetActive(true);
        Time.timeScale = 1;
        PlayerPrefs.SetInt("level", 21);
        Invoke("gameplay", 2.5f);
        Cha();
    }
    public void level22()
    {
        switchPanel = true;
        levelnum = 22;
        load.SetActive(true);
        Time.timeScale = 1;
        PlayerPrefs.SetInt("level", 22);
        Invoke("gameplay", 2.5f);
        Cha();
    }
    public void level23()
    {
        switchPanel = true;
        levelnum = 23;
        load.SetActive(true);
        Time.timeScale = 1;
        PlayerPrefs.SetInt("level", 23);
        Invoke("gameplay", 2.5f);
        Cha();
    }
    public void level24()
    {
        switchPanel = true;
        levelnum = 24;
        load.SetActive(true);
        Time.timeScale = 1;
        PlayerPrefs.SetInt("level", 24);
        Invoke("gameplay", 2.5f);
        Cha();
    }
    public void level25()
    {
        switchPanel = true;
        levelnum = 25;
        load.SetActive(true);
        Time.timeScale = 1;
        PlayerPrefs.SetInt("level", 25);
        Invoke("gameplay", 2.5f);
        Cha();
    }
    /// <summary>
    /// Reaches the running Android activity through UnityPlayer.currentActivity and calls its
    /// LoadingCha method with no arguments; the using blocks dispose both Java references after the
    /// call. It goes through the Android Java bridge, so it needs an Android player.
    /// </summary>
    public void Cha()
    {
        Debug.LogError("加载插屏");
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("LoadingCha");
            }
        }
    }
    /// <summary>
    /// Inverse of the panel state Start sets when the back flag is 1.
    /// </summary>
    public void Back()
    {
        home.SetActive(true);
        levelspanel.SetActive(false);
    }
}
