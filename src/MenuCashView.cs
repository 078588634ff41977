/*
 * Shows the banked RealAirTime every frame, so FreeCash's 300-point addition appears on the next
 * frame.
 */
using UnityEngine;

public class MenuCashView : MonoBehaviour
{
    public UnityEngine.UI.Text cash;
    int freeCash;

    // Update is called once per frame
    void Update()
    {
        cash.text = PlayerPrefs.GetInt("RealAirTime").ToString();
    }

    public void FreeCash()
    {
        AdsController.instance.ShowIntertestial();
        PlayerPrefs.SetInt("RealAirTime", PlayerPrefs.GetInt("RealAirTime") + 300);
    }
}
