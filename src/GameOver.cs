/*
 * Builds the end-of-level screen from the PlayerPrefs a level leaves behind. LevelCanvas 1 shows
 * the failed panel, 0 or a missing key shows the complete panel, and any other value leaves both
 * as set in the scene. It then copies AirTime into RealAirTime, the banked total the menus show
 * and CarFixedAngle adds to on the next flight, and fills the earnings and time texts of both
 * panels.
 */
using UnityEngine;

public class GameOver : MonoBehaviour 
{
	public GameObject levelComplete;
	public GameObject levelFailed;

	public UnityEngine.UI.Text lc_earnings;
	public UnityEngine.UI.Text lc_time;

	public UnityEngine.UI.Text lf_earnings;
	public UnityEngine.UI.Text lf_time;

	private void Awake()
	{
		AdmobScript.instance.HideBannerView();
		AdsController.instance.ShowIntertestial();
	}
	// Use this for initialization
	void Start () 
	{
		if (PlayerPrefs.GetInt("LevelCanvas") == 1)
		{
			if (levelFailed)
			{
				levelFailed.SetActive(true);
			}

			if (levelComplete)
			{
				levelComplete.SetActive(false);
			}
		}
		if (PlayerPrefs.GetInt("LevelCanvas") == 0)
		{
			if (levelFailed)
			{
				levelFailed.SetActive(false);
			}

			if (levelComplete)
			{
				levelComplete.SetActive(true);
			}
		}

		TimeAndScore();
	}

	void TimeAndScore()
	{
		int earnings = PlayerPrefs.GetInt("AirTime");
		PlayerPrefs.SetInt("RealAirTime", earnings);
		lc_earnings.text = earnings.ToString();
		lc_time.text = PlayerPrefs.GetInt("Time").ToString() + " sec";
		lf_earnings.text = earnings.ToString();
		lf_time.text = PlayerPrefs.GetInt("Time").ToString() + " sec";
	}
}
