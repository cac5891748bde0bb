/*
 * Result screen for a timed race. On enable, it shows the finish time and coin award, then picks a
 * win with a medal or a loss by comparing the time with TrackController's limits, and shows an
 * interstitial ad. RunAgain resets the scene and UI and restarts RaceEnd; BackToMainScene loads
 * scene 0.
 */
using UnityEngine;

public class MissionCompletePanel : MonoBehaviour {
	public GameObject winObj;
	public GameObject loseObj;
	
	public GameObject goldObj;
	public GameObject silverObj;
	public GameObject bronzeObj;
	
	public UILabel awardCoinLabel;
	public UILabel winTimeLabel;
	public UILabel loseTimeLabel;

	private void Start () {
	}

	private void OnEnable () {
		loseTimeLabel.text = string.Empty + TimeToString(TrackController.self.timeElapse);
		winTimeLabel.text = string.Empty + TimeToString(TrackController.self.timeElapse);
		awardCoinLabel.text = string.Empty + TrackController.self.WinCoin ();

		// Checked in the order gold, silver, bronze, so the best medal whose limit the time meets
		// wins; e.g. limits of 60, 90 and 120 with a time of 75 show silver.
		if(TrackController.self.timeElapse <= TrackController.self.timeLimitGold)
		{
			winObj.SetActive(true);
			loseObj.SetActive(false);
			goldObj.SetActive(true);
			silverObj.SetActive(false);
			bronzeObj.SetActive(false);
		}
		else if(TrackController.self.timeElapse <= TrackController.self.timeLimitSilver)
		{
			winObj.SetActive(true);
			loseObj.SetActive(false);
			goldObj.SetActive(false);
			silverObj.SetActive(true);
			bronzeObj.SetActive(false);
		}
		else if(TrackController.self.timeElapse <= TrackController.self.timeLimitBronze)
		{
			winObj.SetActive(true);
			loseObj.SetActive(false);
			goldObj.SetActive(false);
			silverObj.SetActive(false);
			bronzeObj.SetActive(true);
		}
		else
		{
			// On a loss, the medal objects keep whatever state they had.
			winObj.SetActive(false);
			loseObj.SetActive(true);
		}
		
		ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.HomeScreen);
	}
	private void RunAgain () {

		// The scene is reset before RaceUIManager.RunAgain starts the countdown.
		FixedRaceSceneManager.self.RunAgain ();
		
		gameObject.SetActive(false);
		RaceUIManager.self.RunAgain ();
		RaceEnd.self.Restart();
	}

	private void BackToMainScene () {
		Application.LoadLevel(0);
	}
	
	private string TimeToString (float seconds) {
		// 如果没有完成。返回--:--:--
		if(seconds == 0)
		{
			return "--:--:--";
		}
		
		// e.g. 125.7 s gives 00:02:05.
		return string.Format("{0:D2}:{1:D2}:{2:D2}", (int)(seconds / 3600), (int) (seconds%3600 / 60), (int) (seconds % 60));
	}
}
