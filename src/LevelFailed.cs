/*
 * A Cars-tagged object entering this trigger stores LevelCanvas 1 and loads GameOver at once, so
 * the failed panel shows.
 */
using UnityEngine;

public class LevelFailed : MonoBehaviour
{
    void OnTriggerEnter(Collider coll)
    {
        if (coll.gameObject.tag == "Cars")
        {
            PlayerPrefs.SetInt("LevelCanvas", 1);
            UnityEngine.SceneManagement.SceneManager.LoadScene("GameOver");
        }
    }
}
