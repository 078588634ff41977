/*
 * setLevelPreference stores Level and keeps the number in num; getLevelPreference then loads Test
 * only if that level's Level Locked flag is 1. Each time Start runs, it sets level 0's flag to 1
 * and the flags for levels 1 to levels.Length-1 to 0.
 */
using UnityEngine;

public class LevelNumbers : MonoBehaviour 
{
	public GameObject[] levels;
	public GameObject levelManager;
	float num;

	void Start () 
	{
		for (int i = 1; i < levels.Length; i++)
		{
			PlayerPrefs.SetInt("Level Locked" + i, 0);
		}

		PlayerPrefs.SetInt("Level Locked0", 1);
	}
	
	public void setLevelPreference(int number)
	{
		num = number;
		PlayerPrefs.SetInt("Level", number);
	}

	public void getLevelPreference()
	{
		if (PlayerPrefs.GetInt("Level Locked" + num) == 0)
		{
        }

        else if (PlayerPrefs.GetInt("Level Locked" + num) == 1)
		{
			levelManager.GetComponent<LevelManager>().LoadNewLevel("Test");
		}

	}
}
