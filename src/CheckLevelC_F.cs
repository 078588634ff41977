/*
 * Shows canvas[0] when the stored LevelCanvas is 0 or missing, and canvas[1] when it is 1.
 */
using UnityEngine;

public class CheckLevelC_F : MonoBehaviour 
{
	public GameObject[] canvas;

	void Start () 
	{
		if(PlayerPrefs.GetInt("LevelCanvas") == 0)
		{
			canvas[0].SetActive(true);
		}
		else if (PlayerPrefs.GetInt("LevelCanvas") == 1)
		{
			canvas[1].SetActive(true);
		}
	}
	
}
