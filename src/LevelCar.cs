using UnityEngine;

public class LevelCar : MonoBehaviour 
{
	public GameObject[] selectedCars;
	public Transform[] levels;

	// Use this for initialization
	void Start () 
	{
		// Both keys read 0 when unset, so the first car is placed at the first spawn point.
		int val = PlayerPrefs.GetInt("Selected");
		int valLevel = PlayerPrefs.GetInt("WonCheckPoints");
			for (int i = 0; i < selectedCars.Length; i++)
			{
				if (i == val)
				{
					selectedCars[val].SetActive(true);
					selectedCars[val].transform.position =  levels[valLevel].transform.position;
				}
			}
	}
	
}
