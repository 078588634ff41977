/*
 * Switches between the menu, level and vehicle panels, and starts the main menu music on load.
 * LoadCanvas picks a branch by the target object's name and by which source panel is active. It
 * hides that source, shows the loading screen and activates the target, and a coroutine hides the
 * loading screen two seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CanvasManager : MonoBehaviour
{
    public GameObject menu;
    public GameObject level;
    public GameObject vehicle;


    public GameObject loadingScreen;

    public AudioSource mainMenuSound;


    private Scene scene;
    // Use this for initialization
    void Start()
    {
        scene = SceneManager.GetActiveScene();

        if(!mainMenuSound.isPlaying)
        {
            mainMenuSound.Play();
        }

    }

    public void LoadCanvas(GameObject canvas)
    {
        // A name with no branch, or a source panel already inactive, leaves everything unchanged.
        if (canvas.name == "Vehicle")
        {
            if (menu.activeSelf)
            {
                menu.SetActive(false);
                loadingScreen.SetActive(true);
                // StartCoroutine returns at the first yield, so the target panel appears this same
                // frame beneath the loading screen.
                StartCoroutine(WaitForLoading());

                canvas.SetActive(true);
            }
        }

        if (canvas.name == "Start Menu")
        {
            if (vehicle.activeSelf)
            {
                vehicle.SetActive(false);
                loadingScreen.SetActive(true);
                StartCoroutine(WaitForLoading());

                canvas.SetActive(true);
            }

        }

        // Checked separately from the block above, so if vehicle and level are both active, both
        // are hidden and two coroutines start.
        if (canvas.name == "Start Menu")
        {
            if (level.activeSelf)
            {
                level.SetActive(false);
                loadingScreen.SetActive(true);
                StartCoroutine(WaitForLoading());

                canvas.SetActive(true);
            }

        }

        if (canvas.name == "Level")
        {
            if (vehicle.activeSelf)
            {
                vehicle.SetActive(false);
                loadingScreen.SetActive(true);
                StartCoroutine(WaitForLoading());

                canvas.SetActive(true);
            }

        }

        if (canvas.name == "Vehicle")
        {
            if (level.activeSelf)
            {
                level.SetActive(false);
                loadingScreen.SetActive(true);
                StartCoroutine(WaitForLoading());


                canvas.SetActive(true);
            }
        }
    }



    IEnumerator WaitForLoading()
    {
        // WaitForSeconds counts scaled time, so with a timeScale of 0 the loading screen stays up.
        yield return new WaitForSeconds(2);
        loadingScreen.SetActive(false);

    }
}
