/*
 * Stops the screen from sleeping, then loads the Main Menu scene after 3 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Splash : MonoBehaviour 
{
	// Use this for initialization
	void Start ()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		StartCoroutine(WaitForSec());
	}

	IEnumerator WaitForSec()
	{
		yield return new WaitForSeconds(3f);
		SceneManager.LoadScene("Main Menu");
	}

}
