using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;//引用场景
using UnityEngine.UI;//引用ui

/// <summary>
/// Player bus physics handler: parking-zone indicators, timed text hints and crash handling. A
/// crash hides the controls, then after 6 s shows the fail screen, freezes time and requests an ad.
/// </summary>
public class trigger : MonoBehaviour
{
    public Rigidbody rb;
    public GameObject levelcomplete;
    public GameObject levelfail;
    public GameObject loading;
    public GameObject cantrol;
    public GameObject crash;
    public AudioSource crashh;
    public GameObject message;
    public Text fwtext;
    public static bool inContact;
    public GameObject park;
    public GameObject park1;
    public Text hittext;
    public Text cubetext;
    int chek = 2;
    // Use this for initialization
    void Start()
    {
        
    }
    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter(Collider other)
    {
        
        // Entering a "park" trigger swaps the indicator from park1 to park.
        if (other.gameObject.tag == "park")
        {
            park.SetActive(true);
            park1.SetActive(false);
        }
        else if (other.gameObject.tag == "text")
        {
            // The hint trigger is destroyed so it fires only once per run.
            Destroy(other.gameObject);
            cubetext.enabled = true;
            StartCoroutine(waitfor());
        }
        else if(other.gameObject.tag == "hit1" && cantrol.activeSelf)
        {
            // A "hit1" trigger is destroyed on first contact so the crash sequence cannot start
            // twice from the same object; hidden controls mean a crash has already started it.
            Destroy(other.gameObject);
            crashh.Play();
            crash.SetActive(true);
            message.SetActive(true);
            fwtext.text = "哦不…下次要小心……";
            cantrol.SetActive(false);
            StartCoroutine(WaitThenFail());
        }
    }
    public void OnTriggerExit(Collider other)
    {
        // Any trigger exit resets the parking indicator, not just a "park" exit.
        park.SetActive(false);
        park1.SetActive(true);
    }
    IEnumerator waitfor()
    {
        yield return new WaitForSeconds(4);
        cubetext.enabled = false;
    }
    private void OnCollisionEnter(Collision col)
    {
        // A crash hides the controls, so only the first crash starts WaitThenFail.
        if (col.gameObject.tag == "hit" && cantrol.activeSelf)
        {
            chek--;
            crashh.Play();
            crash.SetActive(true);
            message.SetActive(true);
            fwtext.text = "哦不…下次要小心……";
            cantrol.SetActive(false);
            StartCoroutine(WaitThenFail());
        }
    }
    public void OnCollisionStay(Collision col)
    {
        inContact = true;
    }
    /// <summary>
    /// inContact stays true for 1 s after contact ends. Overlapping exits each start their own
    /// timer, and the earliest one clears it.
    /// </summary>
    public void OnCollisionExit(Collision col)
    {
        inContact = true;
        StartCoroutine(waitcol());
    }
    IEnumerator waitcol()
    {
        yield return new WaitForSeconds(1);
        inContact = false;
    }
    /// <summary>
    /// 失败2
    /// </summary>
    /// <returns></returns>
    IEnumerator WaitThenFail()
    {
        // Runs on scaled time. It must finish before timeScale is set to 0 below, otherwise the
        // waits would never end.
        yield return new WaitForSeconds(5);
        crash.SetActive(false);
        message.SetActive(false);

        loading.SetActive(true);
        yield return new WaitForSeconds(1);
        levelfail.SetActive(true);
        levelcomplete.SetActive(false);
        // The game is paused and muted from here on. Loading.Start and the level handlers restore
        // both values.
        AudioListener.volume = 0;
        Time.timeScale = 0;
        Debug.Log("ChaPing");
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("failCha");
            }
        }
    }
}
