/*
 * Pause sets timeScale to 0.003 and swaps the pause button for the panel; Resume restores 1 and
 * swaps them back.
 */
using UnityEngine;

public class LevelPause : MonoBehaviour 
{
	public GameObject pause;
	public GameObject panel;

	public void Pause()
	{
        AdsController.instance.ShowIntertestial();
        Time.timeScale = 0.003f;
		pause.SetActive(false);
		panel.SetActive(true);
	}

	public void Resume()
	{
		Time.timeScale = 1f;
		pause.SetActive(true);
		panel.SetActive(false);
	}
}
