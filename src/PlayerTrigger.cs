/*
 * Forwards each trigger entry on this collider to the motorbike's player trigger handler.
 */
using UnityEngine;

public class PlayerTrigger : MonoBehaviour {
	
	void OnTriggerEnter(Collider other)
    {
        MotorbikeSimu.self.PlayerOnTriggerEnter(other);
    }
}
