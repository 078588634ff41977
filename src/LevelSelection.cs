/*
 * Sets up a level scene. Awake hides every afterburner. Start plays the music, activates the car
 * stored under SlectedVehicle, moves each active car to levels[Level] and turns on that level's
 * afterburner. Update shows the whole seconds since Start.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour
{
	public UnityEngine.UI.Text time;
	public GameObject[] cars;
	public GameObject[] levels;
	float startTime;
	public GameObject[] afterBurner;
	public AudioSource gamePlaySound;
	int num;

	void Awake()
	{
		for (int i = 0; i < afterBurner.Length; i++)
		{
			afterBurner[i].SetActive(false);
		}
	}

	// Use this for initialization
	void Start()
	{
		gamePlaySound.Play();
		startTime = Time.time;
		for (int i = 0; i < cars.Length; i++)
		{
			int selectedVehicle = PlayerPrefs.GetInt("SlectedVehicle");
			if (i == selectedVehicle)
			{
				cars[i].SetActive(true);
			}
		}

		int selectedLevel = PlayerPrefs.GetInt("Level");
		for (int i = 0; i < levels.Length; i++)
		{
			if (i == selectedLevel)
			{
				for (int j = 0; j < cars.Length; j++)
				{
					if (cars[j].activeInHierarchy)
					{
						cars[j].transform.position = levels[i].transform.position;
						// afterBurner is indexed by level rather than by car, so it needs as many
						// entries as levels.
						afterBurner[i].SetActive(true);
					}
				}
			}
		}
	}

	// Update is called once per frame
	void Update()
	{
		time.text = ((int)(Time.time - startTime)).ToString();
	}
}
