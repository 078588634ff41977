/*
 * Plays the assigned clip on request unless it is already playing.
 */
using UnityEngine;

public class Button_Sound : MonoBehaviour
{

    public AudioSource sound;

    public void PlaySound()
    {
        if(!sound.isPlaying)
        {
            sound.Play();
        }
    }
}
