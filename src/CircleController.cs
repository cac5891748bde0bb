/*
 * A ring: its first trigger entry plays the ring sound and sets trigger, after which the ring
 * follows the motorbike's pose and shrinks toward zero scale every frame.
 */
using UnityEngine;

public class CircleController : MonoBehaviour {

    public bool trigger;//是否处于穿越状态

    
    void Update()
    {
        if (!trigger) return;

        transform.rotation = MotorbikeSimu.self.transform.rotation;
        transform.position = MotorbikeSimu.self.transform.position;
        //消失
        Vector3 scale = transform.localScale;
        scale = Vector3.Lerp(scale, Vector3.zero, Time.deltaTime*5);
        transform.localScale = scale;

    }

    void OnTriggerEnter()
    {
        //穿越之后  , 每次穿越，光圈消失一次, 
        if (trigger)
            return;
        trigger = true;
        SoundManager.self.CrossRing();
    }
}
