using UnityEngine;

/// <summary>
/// Car browser. NextCar and PreviousCar do not clamp count; hiding the button at each end keeps
/// count inside cars.
/// </summary>
public class CarSelection : MonoBehaviour 
{
	public GameObject previousButton;
	public GameObject nextButton;
	public GameObject[] cars;
	int count;

	// Use this for initialization
	void Start () 
	{
		count = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(count == 0)
		{
			previousButton.SetActive(false);
			nextButton.SetActive(true);
			// Update re-activates the current car every frame after DeactivateAll has hidden the
			// others.
			cars[count].SetActive(true);
		}

		else if (count == cars.Length - 1)
		{
			previousButton.SetActive(true);
			nextButton.SetActive(false);
			cars[count].SetActive(true);
		}

		else
		{
			previousButton.SetActive(true);
			nextButton.SetActive(true);
			cars[count].SetActive(true);
		}
	}

	void DeactivateAll()
	{
		for (int i = 0; i < cars.Length; i++)
		{
			cars[i].SetActive(false);
		}
	}

	public void NextCar()
	{
		DeactivateAll();
		count++;
	}

	public void PreviousCar()
	{
		DeactivateAll();
		count--;
	}

	public void SelectedCar()
	{
		PlayerPrefs.SetInt("Selected", count);
	}

}
