/*
 * Runs a three-bus picker whose progress lives in PlayerPrefs: "color" holds the chosen bus (1
 * yellow, 2 red, 3 blue), "Car_2" and "Car_3" hold 1 once the red or blue bus is unlocked, and
 * "score" is the amount spent to unlock them. Start shows the saved bus, Next and prev rotate
 * which single bus is active, and Update re-reads the score and shows notEnoughPanel with a lock
 * image whenever a still-locked bus is displayed. Select then confirms the shown bus, buys it with
 * score, or calls the Android method QuanPingcheku when the score is short.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class RotateBus : MonoBehaviour
{
    public GameObject yellowbus;
    public GameObject redbus;
    public GameObject bluebus;
    public GameObject notEnoughPanel;
    public GameObject carselect;
    public GameObject levelspanel;
    public GameObject home;
    public Button selectBtn;
    public GameObject img1;
    public GameObject img2;
    /// <summary>
    /// Cached copy of the stored score, refreshed in Start and every frame; Select compares against
    /// it but subtracts from the stored value.
    /// </summary>
    int scores;
    // Use this for initialization
    void Awake()
    {
       
    }
    void Start()
    {
        // Writes 0 for absent keys so HasKey reports them present afterward; the reads below
        // behave the same either way, since GetInt also returns 0 for a missing key.
        if(!PlayerPrefs.HasKey("score"))
        {
            PlayerPrefs.SetInt("score" , 0);
        }
        if
            (!PlayerPrefs.HasKey("Car_2"))
        {
            PlayerPrefs.SetInt("Car_2", 0);
        }
        if (!PlayerPrefs.HasKey("Car_3"))
        {
            PlayerPrefs.SetInt("Car_3", 0);
        }
        scores = PlayerPrefs.GetInt("score");
        // Only values 1 to 3 change the buses; any other saved color, including 0 on a first run,
        // leaves whichever bus the scene had active.
        if(PlayerPrefs.GetInt("color")==1)
        {
            yellowbus.SetActive(true);
            redbus.SetActive(false);
            bluebus.SetActive(false);
        }
        else if(PlayerPrefs.GetInt("color")==2)
        {
            redbus.SetActive(true);
            yellowbus.SetActive(false);
            bluebus.SetActive(false);
        }
        else if(PlayerPrefs.GetInt("color") == 3)
        {
            bluebus.SetActive(true);
            yellowbus.SetActive(false);
            redbus.SetActive(false);
        }
        else
        {
        }
    }

    // Update is called once per frame
    void Update()
    {
        scores = PlayerPrefs.GetInt("score");
        // Blue is checked before red; Next and prev keep only one bus active at a time. img2 marks
        // the locked blue bus and img1 the locked red one.
        if (bluebus.activeSelf && PlayerPrefs.GetInt("Car_3") == 0)
        {
            notEnoughPanel.SetActive(true);
            Debug.Log("视频图标显示");
            img2.SetActive(true);
        }
        else if (redbus.activeSelf && PlayerPrefs.GetInt("Car_2") == 0)
        {
            notEnoughPanel.SetActive(true);
            img1.SetActive(true);
        }
        else
        {
            // Covers the yellow bus and any unlocked one, so after a purchase sets Car_2 or Car_3
            // to 1, the panel and lock images disappear on the next frame.
            img1.SetActive(false);
            img2.SetActive(false);
            notEnoughPanel.SetActive(false);
        }    
    }
    /// <summary>
    /// Cycles forward yellow to red to blue to yellow, activating exactly one bus and setting the
    /// lock image to match the next bus's unlock flag; with no bus active nothing changes.
    /// </summary>
    public void Next()
    {
        if(yellowbus.activeSelf)
        {
            if(PlayerPrefs.GetInt("Car_2") == 0)
            {
                redbus.SetActive(true);
                img1.SetActive(true);
                img2.SetActive(false);
                yellowbus.SetActive(false);
                bluebus.SetActive(false);
            }
            else
            {
                redbus.SetActive(true);
                img1.SetActive(false);
                img2.SetActive(false);
                yellowbus.SetActive(false);
                bluebus.SetActive(false);
            }
        }
        else if(redbus.activeSelf)
        {
            if(PlayerPrefs.GetInt("Car_3")==0)
            {
                bluebus.SetActive(true);
                img1.SetActive(false);
                img2.SetActive(true);
                redbus.SetActive(false);
                yellowbus.SetActive(false);
            }
            else
            {
                bluebus.SetActive(true);
                img1.SetActive(false);
                img2.SetActive(false);
                redbus.SetActive(false);
                yellowbus.SetActive(false);
            }
        }
        else if(bluebus.activeSelf)
        {
            if(PlayerPrefs.GetInt("Car_4") == 0)
            {
                yellowbus.SetActive(true);
                img2.SetActive(false);
                img1.SetActive(false);
                bluebus.SetActive(false);
                redbus.SetActive(false);
            }
            else
            {
                yellowbus.SetActive(true);
                img2.SetActive(false);
                img1.SetActive(false);
                bluebus.SetActive(false);
                redbus.SetActive(false);
            }
        }
        else
        {
        }
    }
    /// <summary>
    /// Cycles in the opposite order, yellow to blue to red to yellow; leaving red needs no flag
    /// check because yellow is never locked.
    /// </summary>
    public void prev()
    {
        if(yellowbus.activeSelf)
        {
            if(PlayerPrefs.GetInt("Car_3") == 0)
            {
                bluebus.SetActive(true);
                img2.SetActive(true);
                img1.SetActive(false);
                yellowbus.SetActive(false);
                redbus.SetActive(false);
            }
            else
            {
                bluebus.SetActive(true);
                img2.SetActive(false);
                img1.SetActive(false);
                yellowbus.SetActive(false);
                redbus.SetActive(false);
            }
        }
        else if(bluebus.activeSelf)
        {
            if(PlayerPrefs.GetInt("Car_2") == 0)
            {
                redbus.SetActive(true);
                img1.SetActive(true);
                img2.SetActive(false);
                bluebus.SetActive(false);
                yellowbus.SetActive(false);
            }
            else
            {
                redbus.SetActive(true);
                img1.SetActive(false);
                img2.SetActive(false);
                bluebus.SetActive(false);
                yellowbus.SetActive(false);
            }
        }
        else if(redbus.activeSelf)
        {             
            yellowbus.SetActive(true);
            img1.SetActive(false);
            img2.SetActive(false);
            redbus.SetActive(false);
            bluebus.SetActive(false);
        }
        else
        {
        }
    }
    /// <summary>
    /// Confirms the displayed bus. An owned bus saves its color, hides the car selector, opens the
    /// levels panel and calls StartGameCha; a locked one is bought when the cached score covers its
    /// price.
    /// </summary>
    public void Select()
    {
        // Yellow needs no unlock flag, so choosing it always succeeds.
        if(yellowbus.activeSelf)
        {
            PlayerPrefs.SetInt("color" , 1);
            levelspanel.SetActive(true);
            notEnoughPanel.SetActive(false);
            carselect.SetActive(false);
            img1.SetActive(false);
            img2.SetActive(false);
            Debug.Log("插屏");
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call("StartGameCha");
                }
            }
        }
        else if(redbus.activeSelf)
        {
            // A flag of exactly 1 counts as owned; any other value falls through to the purchase
            // path.
            if(PlayerPrefs.GetInt("Car_2")==1)
            {
                PlayerPrefs.SetInt("color", 2);
                levelspanel.SetActive(true);
                carselect.SetActive(false);
                img1.SetActive(false);
                img2.SetActive(false);
                Debug.Log("插屏");
                using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                    {
                        jo.Call("StartGameCha");
                    }
                }
            }
            else
            {
                //解锁车辆
                if(scores>=1500)
                {
                    // Price is 1500, and the stored score is read again rather than using the
                    // cached field. Example: a stored 2000 leaves 500, sets Car_2 to 1 and selects
                    // the red bus in the same call.
                    PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score") - 1500);
                    // Logs the cached value, which still holds the score from before the
                    // deduction.
                    Debug.Log(scores + "prev yellow");
                    PlayerPrefs.SetInt("Car_2" , 1);
                    PlayerPrefs.SetInt("color", 2);
                    levelspanel.SetActive(true);
                    carselect.SetActive(false);
                    img1.SetActive(false);
                    img2.SetActive(false);
                    Debug.Log("插屏");
                    using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                    {
                        using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                        {
                            jo.Call("StartGameCha");
                        }
                    }
                }
                else
                {
                    {//全屏广告
                        // Short of the price, nothing is saved and the picker stays open; the only
                        // effect is the call to the activity's QuanPingcheku method.
                        Debug.Log("全屏广告");
                        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                        {
                            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                            {
                                jo.Call("QuanPingcheku");
                            }
                        }
                    }
                   
                }
            }
        }
        else if(bluebus.activeSelf)
        {
            if(PlayerPrefs.GetInt("Car_3")==1)
            {
                PlayerPrefs.SetInt("color", 3);
                levelspanel.SetActive(true);
                carselect.SetActive(false);
                img2.SetActive(false);
                img1.SetActive(false);
                Debug.Log("插屏");
                using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                    {
                        jo.Call("StartGameCha");
                    }
                }
            }
            else
            {//解锁车辆
                if(scores>=2500)
                {
                    // Same purchase path as the red bus with a price of 2500; a stored score of
                    // 2400 fails the check above and goes to QuanPingcheku instead.
                    PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score") - 2500);
                    Debug.Log(scores + "prev yellow");
                    PlayerPrefs.SetInt("Car_3", 1);
                    PlayerPrefs.SetInt("color", 3);
                    levelspanel.SetActive(true);
                    carselect.SetActive(false);
                    img2.SetActive(false);
                    img1.SetActive(false);
                    Debug.Log("插屏");
                    using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                    {
                        using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                        {
                            jo.Call("StartGameCha");
                        }
                    }
                }
                else
                {
                    {//全屏广告
                        Debug.Log("全屏广告");
                        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                        {
                            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                            {
                                jo.Call("QuanPingcheku");
                            }
                        }
                    }
                   
                }
            }
        }
        else
        {
            // Reached only when no bus is active; Update's final branch hides the panel again on
            // the next frame, since no locked bus is on display.
            notEnoughPanel.SetActive(true);
        }
    }
    /// <summary>
    /// Returns to the home panel without touching the saved color or unlock flags.
    /// </summary>
    public void Back()
    {
        home.SetActive(true);
        carselect.SetActive(false);
    }
}
