/*
 * Pause panel for timed races: it has no score label, and resuming un-pauses the timed-race HUD
 * instead of RunningPanel.
 */
using UnityEngine;

public class FixedRacePausePanel : PausePanel {
	
	protected override void Update () {
	}
	
	protected override void Resume()
	{
		FixedRaceRunningPanel.self.OnPause();
		RaceUIManager.self.Resume();
	}
	
	private void RunAgain () {
		Resume();
		FixedRaceSceneManager.self.RunAgain();
	}
}
