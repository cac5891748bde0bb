/*
 * Level button used inside a timed race. An unlocked level becomes the current challenge and
 * restarts the race in place instead of changing screens; locked levels do nothing.
 */
using UnityEngine;

public class FixedRaceMissionItem : MissionItem {
	
	public new virtual void OnPlay () {
		
		if(Data.Self.GetLevelUnlocked(levelIndex))
		{
			Data.Self.CurrentChallenageLevel = levelIndex;
			FixedRaceSceneManager.self.RunAgain();
			RaceUIManager.self.challengePanel.SetActive(false);
			RaceUIManager.self.RunAgain();
			
			if(RaceEnd.self != null)
				RaceEnd.self.Restart();
		}
	}
}
