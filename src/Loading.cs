/*
 * Drives the main menu: Start resets volume and time scale, then a coroutine waits 5 s before
 * swapping the loading screen for the home panel. Play and Garage switch from home to the levels
 * or car-select panel, and each calls a named method on the Android activity.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour
{
    public GameObject loading;
    public GameObject home;
    public GameObject levelspanel;
    public GameObject cam;
    public GameObject cam2;
    public GameObject selectcar;
    public GameObject levelselect;
    // Use this for initialization
    void Start()
    {
        AudioListener.volume = 1;
        // WaitForSeconds uses scaled time, so without this reset a paused timeScale of 0 would
        // hold the loading screen forever.
        Time.timeScale = 1;
        StartCoroutine(waitfor());

    }

    // Update is called once per frame
    void Update()
    {
        // Checked every frame, so while Controlmanager.backToLevels stays true, home is hidden again
        // even if something else re-enables it.
        if(Controlmanager.backToLevels)
        {
            home.SetActive(false);
            levelselect.SetActive(true);
        }
    }
    IEnumerator waitfor()
    {
        yield return new WaitForSeconds(5);
        AudioListener.volume = 1;
        home.SetActive(true);
        loading.SetActive(false);
    }
    public void Play()
    {
        Debug.Log("ChaPing");
        levelspanel.SetActive(true);
        home.SetActive(false);     
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                // StartGameCha is the same activity method RotateBus.Select calls after a bus is
                // chosen.
                jo.Call("StartGameCha");
            }
        }
    }
    public void Garage()
    {
        Debug.Log("插屏");
        selectcar.SetActive(true);
        home.SetActive(false);
        cam.SetActive(true);
        cam2.SetActive(false);
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("JinCheKuCha");
            }
        }
    }
    public void more()
    {

    }
    public void rateus()
    {
        Application.OpenURL("https://play.google.com.APP_ID_PLACEHOLDER.");
    }
}
