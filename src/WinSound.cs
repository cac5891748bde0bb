/*
 * Plays the attached audio source each time this object is enabled.
 */
using UnityEngine;

public class WinSound : MonoBehaviour {

    void OnEnable()
    {
        GetComponent<AudioSource>().Play();
    }
}
