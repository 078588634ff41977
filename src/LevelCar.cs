/*
 * Activates the car at the stored Selected index and places it at levels[WonCheckPoints]; missing
 * keys read 0, giving car 0 at point 0.
 */
using UnityEngine;

public class LevelCar : MonoBehaviour 
{
	public GameObject[] selectedCars;
	public Transform[] levels;

	// Use this for initialization
	void Start () 
	{
		int selectedCar = PlayerPrefs.GetInt("Selected");
		int checkPoint = PlayerPrefs.GetInt("WonCheckPoints");
			for (int i = 0; i < selectedCars.Length; i++)
			{
				if (i == selectedCar)
				{
					selectedCars[selectedCar].SetActive(true);
					selectedCars[selectedCar].transform.position =  levels[checkPoint].transform.position;
				}
			}
	}
	
}
