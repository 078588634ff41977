/*
 * Switches the scene's skybox to the snow material when the stored Level is 6.
 */
using UnityEngine;

public class SkyBox : MonoBehaviour
{
    public Material snow;

    // Use this for initialization
    void Start()
    {
        if (PlayerPrefs.GetInt("Level") == 6 && RenderSettings.skybox != snow)
        {
            RenderSettings.skybox = snow;
        }
    }
}
