/*
 * Runs the level-select menu. Start makes sure at least one level is unlocked in PlayerPrefs and
 * enables that many level buttons. LoadLevel stores the chosen Level and loads Test behind a 1.5 s
 * loading screen. SkipLevel only raises a flag, and the next Update turns it into one more
 * unlocked level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class LevelScript : MonoBehaviour
{
    public GameObject Level;
    public GameObject Loading;
    public UnityEngine.UI.Button[] levelButton;
    private int levelNum;
    private int unlockLevelNum;
    public GameObject loadingScreen;
    bool skipLevel;

    // Use this for initialization
    void Start ()
    {
        // A missing UnlockedLevel reads 0, so on first launch this stores 1 and enables only the
        // first button.
        if (PlayerPrefs.GetInt("UnlockedLevel") == 0)
        {
            PlayerPrefs.SetInt("UnlockedLevel", 1);
            unlockLevelNum = PlayerPrefs.GetInt("UnlockedLevel");
        }
        else
        {
            unlockLevelNum = PlayerPrefs.GetInt("UnlockedLevel");
        }
        levelNum = 1;
        setLevelDefault();
        unlockLevels(unlockLevelNum);
    }

    void Update()
    {
        // The flag is cleared after one unlock, so each SkipLevel call adds exactly one level; for
        // example, 3 becomes 4, is saved, and buttons 0 to 3 are enabled.
        if (skipLevel == true)
        {
            unlockLevelNum = unlockLevelNum + 1;
            PlayerPrefs.SetInt("UnlockedLevel", unlockLevelNum);
            unlockLevels(unlockLevelNum);
            skipLevel = false;
        }
    }

    public void LoadLevel(int level)
    {
        PlayerPrefs.SetInt("Level", level);
        StartCoroutine(waitforLevel());
    }

    IEnumerator waitforLevel()
    {
        loadingScreen.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        AdmobScript.instance.HideBannerView();
        SceneManager.LoadScene("Test");
    }

    void setLevelDefault()
    {
        for (int i = 0; i < levelButton.Length;i++)
        {
            int levelnum = i + 1;
        }
    }

    void unlockLevels(int num)
    {
        // Button i stands for level i + 1, so num 3 enables buttons 0, 1 and 2.
        for (int i = 0; i < num; i++)
        {
            levelButton[i].GetComponent<UnityEngine.UI.Image>().color = new Color(255f, 255f, 255f, 1f);
            levelButton[i].interactable = true;
            if (num > 10)
            {
                num = 10;
            }
        }
    }

    public void SkipLevel()
    {
        AdsController.instance.ShowIntertestial();
        skipLevel = true;
    }

    public void Back()
    {
        StartCoroutine(WaitForBack());
    }

    IEnumerator WaitForBack()
    {
        yield return new WaitForSeconds(1.5f);
        Level.SetActive(false);
    }
}
