/*
 * Entering this trigger ends the tutorial race through RaceEnd, but only while the game state is
 * running.
 */
using UnityEngine;

public class TutorialEndTrigger : MonoBehaviour {

	private void OnTriggerEnter () {
		if(MotorbikeSimu.self.m_GameState == GameState.running)
			MotorbikeSimu.self.GetComponent<RaceEnd>().OnRaceEnd();
	}
}
