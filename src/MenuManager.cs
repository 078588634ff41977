/*
 * Controls the main menu. Start resets timeScale to 1 and calls the ads controller. Update opens
 * the exit prompt while Escape is held and refreshes the score from RealAirTime. Play shows
 * Loading and, 1.5 s later, swaps the menu for the vehicle panels.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MenuManager : MonoBehaviour 
{
	public GameObject Loading, Exit, Menu, Vehicle, Vehicle_Script;
	public UnityEngine.UI.Text score;
	// Use this for initialization
	void Start () 
	{
		AdsController.instance.ShowBannerTR();
        AdsController.instance.ShowIntertestial();
        // timeScale survives scene loads, so this clears a 0.003 left over from a pause.
        Time.timeScale = 1f;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKey(KeyCode.Escape))
		{
			Exit.SetActive(true);
		}

		score.text = PlayerPrefs.GetInt("RealAirTime").ToString();
	}

	public void ExitYes()
	{
		Application.Quit();
	}

	public void ExitNo()
	{
		Exit.SetActive(false);
	}

	public void Play()
	{
		AdsController.instance.ShowIntertestial();
		Loading.SetActive(true);
        // The coroutine is started by name, so LetsPlay must keep that exact name.
        StartCoroutine("LetsPlay");
    }

	public void RateUs()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.RENVATEC.HillClimbRacingCarDriver");
	}

	public void More()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample%20Developer&hl=en");
	}

    IEnumerator LetsPlay()
    {
        yield return new WaitForSeconds(1.5f);
        Menu.SetActive(false);
        Vehicle.SetActive(true);
        Vehicle_Script.SetActive(true);
        Loading.SetActive(false);
        
    }
}
