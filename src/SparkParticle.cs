/*
 * One shared spark effect. Spark moves it to the hit point, faces it along the given direction and
 * emits five particles, starting the crash audio if idle. Update stops the audio once 0.1 s has
 * run out.
 */
using UnityEngine;

public class SparkParticle : MonoBehaviour {

    public static SparkParticle self;
    private float crashTime;

    void Awake()
    {
        self = this;
    }

    void Update()
    {
        crashTime -= Time.deltaTime;
        if (crashTime < 0)
        {
            GetComponent<AudioSource>().Stop();
        }
        
    }

    public void Spark(Vector3 point,Vector3 dir)
    {
        transform.position = point;
        transform.forward = dir;
        GetComponent<ParticleSystem>().Emit(5);

        // The timer is set only when playback starts, so repeated sparks don't extend the 0.1 s
        // window.
        if (GetComponent<AudioSource>().isPlaying == false)
        {
            GetComponent<AudioSource>().Play();
            crashTime = 0.1f; //只有0.1秒 
        }
    }
}
