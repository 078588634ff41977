/*
 * Acts as the finish line. Start records the start time. When a Cars-tagged object enters, the
 * elapsed whole seconds go to Time and to the won text, LevelCanvas becomes 0, Level becomes
 * wonNumber + 1, and GameOver loads 2 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Won : MonoBehaviour 
{
	public UnityEngine.UI.Text won;
	public GameObject timeText;
	public GameObject loading;
	public GameObject pause;
	public int wonNumber;
	public float startTime;
	public static int endTime;

	// Use this for initialization
	void Start () 
	{
		endTime = 0;
		startTime = Time.time;
	}


	void OnTriggerEnter(Collider coll)
	{
		if (coll.gameObject.tag == "Cars")
		{
			endTime = (int)(Time.time - startTime);
            PlayerPrefs.SetInt("Time", endTime);
            won.text = "Finished : " + endTime + " secs";
			timeText.SetActive(false);
			PlayerPrefs.SetInt("LevelCanvas", 0);
            PlayerPrefs.SetInt("Level", wonNumber + 1);
            int level = PlayerPrefs.GetInt("Level");
            int unlockedLevel = PlayerPrefs.GetInt("UnlockedLevel"); 
            // Unlocks another level only if the new Level is the newest unlocked one and below 10;
            // wonNumber 3 with UnlockedLevel 4 raises it to 5, while wonNumber 1 changes nothing.
            if (level == unlockedLevel && level < 10)
            {
                PlayerPrefs.SetInt("UnlockedLevel", unlockedLevel + 1);
            }
            StartCoroutine(LoadingImage());
        }
    }

    IEnumerator LoadingImage()
    {
        yield return new WaitForSeconds(2f);
        if (pause.activeInHierarchy)
        {
            pause.SetActive(false);
        }
        loading.SetActive(true);
        PlayerPrefs.SetInt("LevelCanvas", 0);
        UnityEngine.SceneManagement.SceneManager.LoadScene("GameOver");
    }
}
