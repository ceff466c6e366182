/*
 * Unlocks entries on the level-select screen from saved progress when this object starts. For each
 * level N from 1 to 25 it reads the PlayerPrefs string "levelN" and, if it equals "unlocked",
 * makes button N-1 interactable and hides lock image N-1. Levels without that string are left in
 * whatever state the scene set up. Nothing is re-checked after Start, so progress written later
 * shows only when this object starts again.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    /// <summary>
    /// Indexed from 0, so slot i belongs to level i+1; for example level14 uses levelButtons[13]
    /// and lckedImage[13].
    /// </summary>
    public Button[] levelButtons;
    public Image[] lckedImage;
     
    // Use this for initialization
    void Start()
    {
        // Written on every start, so level 1 is always reported unlocked, even on a fresh install.
        PlayerPrefs.SetString("level1", "unlocked");
        // Resets the stored Tips count to 3 on every start of this object, overwriting any value
        // saved before.
        PlayerPrefs.SetInt("Tips", 3);
        // Always true because of the write just above, so levelButtons[0] and lckedImage[0] must
        // be assigned in every setup.
        if (PlayerPrefs.GetString("level1").Equals("unlocked"))
        {
            levelButtons[0].interactable = true;

            // Lock images are hidden through their GameObject, which also hides any children of
            // that object.
            lckedImage[0].gameObject.SetActive(false);
        }
        // Later slots are touched only when their level is unlocked, so a shorter array fails with
        // an index error only once progress reaches a level it has no slot for.
        if (PlayerPrefs.GetString("level2").Equals("unlocked"))
        {
            lckedImage[1].gameObject.SetActive(false);
            levelButtons[1].interactable = true;
        }

        if (PlayerPrefs.GetString("level3").Equals("unlocked"))
        {
            lckedImage[2].gameObject.SetActive(false);
            levelButtons[2].interactable = true;
        }

        if (PlayerPrefs.GetString("level4").Equals("unlocked"))
        {
            lckedImage[3].gameObject.SetActive(false);
            levelButtons[3].interactable = true;
        }

        if (PlayerPrefs.GetString("level5").Equals("unlocked"))
        {
            lckedImage[4].gameObject.SetActive(false);
            levelButtons[4].interactable = true;
        }

        if (PlayerPrefs.GetString("level6").Equals("unlocked"))
        {
            lckedImage[5].gameObject.SetActive(false);
            levelButtons[5].interactable = true;
        }

        if (PlayerPrefs.GetString("level7").Equals("unlocked"))
        {
            lckedImage[6].gameObject.SetActive(false);
            levelButtons[6].interactable = true;
        }

        if (PlayerPrefs.GetString("level8").Equals("unlocked"))
        {
            lckedImage[7].gameObject.SetActive(false);
            levelButtons[7].interactable = true;
        }

        if (PlayerPrefs.GetString("level9").Equals("unlocked"))
        {
            lckedImage[8].gameObject.SetActive(false);
            levelButtons[8].interactable = true;
        }

        if (PlayerPrefs.GetString("level10").Equals("unlocked"))
        {
            lckedImage[9].gameObject.SetActive(false);
            levelButtons[9].interactable = true;
        }

        if (PlayerPrefs.GetString("level11").Equals("unlocked"))
        {
            lckedImage[10].gameObject.SetActive(false);
            levelButtons[10].interactable = true;
        }

        if (PlayerPrefs.GetString("level12").Equals("unlocked"))
        {
            lckedImage[11].gameObject.SetActive(false);
            levelButtons[11].interactable = true;
        }

        if (PlayerPrefs.GetString("level13").Equals("unlocked"))
        {
            lckedImage[12].gameObject.SetActive(false);
            levelButtons[12].interactable = true;
        }

        if (PlayerPrefs.GetString("level14").Equals("unlocked"))
        {
            lckedImage[13].gameObject.SetActive(false);
            levelButtons[13].interactable = true;
        }

        if (PlayerPrefs.GetString("level15").Equals("unlocked"))
        {
            lckedImage[14].gameObject.SetActive(false);
            levelButtons[14].interactable = true;
        }

        if (PlayerPrefs.GetString("level16").Equals("unlocked"))
        {
            lckedImage[15].gameObject.SetActive(false);
            levelButtons[15].interactable = true;
        }

        if (PlayerPrefs.GetString("level17").Equals("unlocked"))
        {
            lckedImage[16].gameObject.SetActive(false);
            levelButtons[16].interactable = true;
        }

        if (PlayerPrefs.GetString("level18").Equals("unlocked"))
        {
            lckedImage[17].gameObject.SetActive(false);
            levelButtons[17].interactable = true;
        }

        if (PlayerPrefs.GetString("level19").Equals("unlocked"))
        {
            lckedImage[18].gameObject.SetActive(false);
            levelButtons[18].interactable = true;
        }

        if (PlayerPrefs.GetString("level20").Equals("unlocked"))
        {
            lckedImage[19].gameObject.SetActive(false);
            levelButtons[19].interactable = true;
        }

        if (PlayerPrefs.GetString("level21").Equals("unlocked"))
        {
            lckedImage[20].gameObject.SetActive(false);
            levelButtons[20].interactable = true;
        }

        if (PlayerPrefs.GetString("level22").Equals("unlocked"))
        {
            lckedImage[21].gameObject.SetActive(false);
            levelButtons[21].interactable = true;
        }

        if (PlayerPrefs.GetString("level23").Equals("unlocked"))
        {
            lckedImage[22].gameObject.SetActive(false);
            levelButtons[22].interactable = true;
        }

        if (PlayerPrefs.GetString("level24").Equals("unlocked"))
        {
            lckedImage[23].gameObject.SetActive(false);
            levelButtons[23].interactable = true;
        }

        // Level 25 is the last one checked; both arrays need 25 entries once every level is
        // unlocked.
        if (PlayerPrefs.GetString("level25").Equals("unlocked"))
        {
            lckedImage[24].gameObject.SetActive(false);
            levelButtons[24].interactable = true;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
