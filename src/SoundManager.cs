/*
 * Global access to three sound effects. Each request rewinds a clip that is already playing and
 * plays it again, cutting the previous play short.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

    public static SoundManager self;
    public AudioSource coinSound;
    public AudioSource ringSound;
    public AudioSource carCrashSound;

	void Awake () {
        self = this;
	}

    public void CoinSound()
    {
        PlaySound(coinSound);
    }

    public void CrossRing()
    {
        PlaySound(ringSound);
    }

    public void CarCrash()
    {
        PlaySound(carCrashSound);
    }

    private void PlaySound(AudioSource sound)
    {
        if (sound.isPlaying)
        {
            sound.Stop();
            sound.time = 0f;
        }
        sound.Play();
    }
}
