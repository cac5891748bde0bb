/*
 * Turns the motorbike's gravity off when something enters this trigger and back on when it leaves.
 */
using UnityEngine;

public class StageTrigger : MonoBehaviour
{

    void OnTriggerEnter()
    {
        MotorbikeSimu.self.useGravity = false;
    }

    void OnTriggerExit()
    {
        MotorbikeSimu.self.useGravity = true;
    }
}
