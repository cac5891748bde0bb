/*
 * Ends the race through the motorbike's RaceEnd component when anything enters this trigger, but
 * only while the game is running.
 */
using UnityEngine;

public class FixedRaceEndTrigger : MonoBehaviour {

	void OnTriggerEnter (Collider other) {
        if (MotorbikeSimu.self.m_GameState == GameState.running)
        {
            MotorbikeSimu.self.GetComponent<RaceEnd>().OnRaceEnd();
        }
	}
}
