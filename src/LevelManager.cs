/*
 * Button handlers for loading scenes. Each one shows the loading screen and then loads a scene
 * synchronously with SceneManager.LoadScene. They differ in how they change the stored Level and
 * UnlockedLevel before loading Test.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelManager : MonoBehaviour
{
    public GameObject loadingScreen;
    public void LoadNewLevel(string scene)
    {
		GameObject finish = GameObject.FindGameObjectWithTag("Finish");
		if (finish != null && finish.activeSelf)
		{
			finish.SetActive(false);
		}
        loadingScreen.SetActive(true);
        StartCoroutine(WaitForLoading());
        SceneManager.LoadScene(scene);
	}

    public void Restart()
    {
        int level = PlayerPrefs.GetInt("Level");
        // Won stores wonNumber + 1 as Level, so stepping back one replays the finished level:
        // wonNumber 3 stores 4, and Restart sets 3.
        PlayerPrefs.SetInt("Level", level - 1);
        AdsController.instance.ShowIntertestial();
        loadingScreen.SetActive(true);
        StartCoroutine(WaitForLoading());
        SceneManager.LoadScene("Test");
    }

    public void FailedRestart()
    {
        int level = PlayerPrefs.GetInt("Level");
        // Level is written back unchanged, so the level that was just failed is played again.
        PlayerPrefs.SetInt("Level", level);
        loadingScreen.SetActive(true);
        StartCoroutine(WaitForLoading());
        SceneManager.LoadScene("Test");
    }

    public void NextLevel()
    {
        int level = PlayerPrefs.GetInt("Level");
        int unlockedLevel = PlayerPrefs.GetInt("UnlockedLevel");
        // UnlockedLevel rises only when it matches Level; for example, Level 4 with UnlockedLevel
        // 4 gives 5, and any other pair leaves it unchanged.
        if (level == unlockedLevel)
        {
            PlayerPrefs.SetInt("UnlockedLevel", unlockedLevel + 1);
        }
        AdsController.instance.ShowIntertestial();
        loadingScreen.SetActive(true);
        StartCoroutine(WaitForLoading());
        SceneManager.LoadScene("Test");
    }

    public void Quit()
    {
        Application.Quit();
    }

    public void TestRestart()
    {
        int level = PlayerPrefs.GetInt("Level");
		AdsController.instance.ShowIntertestial();
        PlayerPrefs.SetInt("Level", level);
        loadingScreen.SetActive(true);
        StartCoroutine(WaitForLoading());
        // timeScale is global and survives scene loads, so this clears the 0.003 that
        // LevelPause.Pause may have left.
        Time.timeScale = 1f;
        SceneManager.LoadScene("Test");
    }

    IEnumerator WaitForLoading()
    {
        yield return new WaitForSeconds(3f);
    }

}
