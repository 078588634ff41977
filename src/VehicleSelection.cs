/*
 * Runs the vehicle shop, showing one car and its specs panel at a time. Ownership is stored as
 * car<index> = 1, and the chosen car is stored under SlectedVehicle. The arrow handlers hide
 * everything, move vehicleIndex and recheck the lock image. BuyButton spends RealAirTime to own
 * the car on show. Update makes nextButton interactable only while the car on show is owned.
 */
using UnityEngine;

public class VehicleSelection : MonoBehaviour
{
    public GameObject[] cars;
    public GameObject[] specs;
    public int[] prices;
    public UnityEngine.UI.Button nextButton;
    public GameObject lockedImage;
    public GameObject insufficientMoney;
    int vehicleIndex;
    void Start()
    {
        // Every visit resets SlectedVehicle to car 0, the car shown, and marks car0 as owned.
        PlayerPrefs.SetInt("SlectedVehicle", 0);
        cars[0].SetActive(true);
        vehicleIndex = 0;
        PlayerPrefs.SetInt("car" + vehicleIndex, 1);
    }

    void DisableAllCars()
    {
        for (int i = 0; i < cars.Length; ++i)
        {
            cars[i].SetActive(false);
            // specs is indexed the same way as cars, so it needs at least cars.Length entries.
            specs[i].SetActive(false);
        }
    }

    public void LeftButtonFun()
    {
        DisableAllCars();
        if (vehicleIndex > 0)
        {
            --vehicleIndex;
        }
        cars[vehicleIndex].SetActive(true);
        specs[vehicleIndex].SetActive(true);
        CheckLocks();
    }

    public void RightButtonFun()
    {
        DisableAllCars();
        if (vehicleIndex < cars.Length)
        {
            ++vehicleIndex;
        }
        // With five cars, pressing right at index 4 raises the index to 5, and this step brings it
        // back to 4, so the last car stays on show.
        if (vehicleIndex == 5)
        {
            --vehicleIndex;
        }
        cars[vehicleIndex].SetActive(true);
        specs[vehicleIndex].SetActive(true);
        CheckLocks();
    }

    void CheckLocks()
    {
        if (PlayerPrefs.GetInt("car" + vehicleIndex) == 0)
        {
            lockedImage.SetActive(true);
        }
        else
        {
            lockedImage.SetActive(false);
        }
    }

    public void SelectButtonFun()
    {
        // Choosing a car that isn't owned does nothing and leaves SlectedVehicle as it was.
        if (PlayerPrefs.GetInt("car" + vehicleIndex) == 1)
        {
            PlayerPrefs.SetInt("SlectedVehicle", vehicleIndex);
        } 
    }

    public void BuyButton()
    {
        // prices[i - 1] is the price of car i, because car 0 is owned from Start; 800 banked
        // against a price of 500 leaves 300. Car 0 fails the first test and shows
        // insufficientMoney.
        if (PlayerPrefs.GetInt("car" + vehicleIndex) == 0 && PlayerPrefs.GetInt("RealAirTime") >= prices[vehicleIndex - 1])
        {
            PlayerPrefs.SetInt("car" + vehicleIndex, 1);
            int val = PlayerPrefs.GetInt("RealAirTime") - prices[vehicleIndex - 1];
            PlayerPrefs.SetInt("RealAirTime", val);
            lockedImage.SetActive(false);
        }

        else
        {
            insufficientMoney.SetActive(true);
        }
    }

    void Update()
    {
        if (PlayerPrefs.GetInt("car" + vehicleIndex) == 1)
        {
            nextButton.GetComponent<UnityEngine.UI.Button>().interactable = true;
        }
        else
        {
            nextButton.GetComponent<UnityEngine.UI.Button>().interactable = false;
        }
    }

    public void OK()
    {
        insufficientMoney.SetActive(false);
    }
}
