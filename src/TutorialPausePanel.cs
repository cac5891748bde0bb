/*
 * Tutorial pause screen: it has no score label, resuming toggles the tutorial HUD, and retry
 * resets the scene.
 */
using UnityEngine;

public class TutorialPausePanel : PausePanel {

	protected override void Update()
	{
	}

	protected override void Resume () {
		TutorialRunningPanel.self.OnPause ();
		RaceUIManager.self.Resume ();
	}
	
	private void RunAgain () {
		Resume ();
		FixedRaceSceneManager.self.RunAgain ();
	}

}
