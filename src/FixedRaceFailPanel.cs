/*
 * Fail panel for timed races. Its empty OnEnable and Update turn off the base labels and resurrect
 * timer, and retry resets the track before the countdown.
 */
using UnityEngine;

public class FixedRaceFailPanel : FailPanel {

	private void RunAgain () {
		FixedRaceSceneManager.self.RunAgain();
		RaceUIManager.self.Resurrect();
	}

	private void BackToMainScene () {
		Application.LoadLevel(0);
	}

	protected override void OnEnable () {
	}

	protected override void Update()
	{
	}
}
