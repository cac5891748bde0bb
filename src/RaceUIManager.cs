/*
 * Switches the race screens (running HUD, pause, fail, mission complete, challenge list,
 * countdown) and exposes its instance through the static self set in Awake. Most public calls
 * start a coroutine that hides one panel, runs the shared three-second countdown, then shows the
 * HUD. The countdown also puts MotorbikeSimu into countdown and then running state. Panels that
 * are brought up fade in from transparent through FadeInPanel.
 */
using UnityEngine;
using System.Collections;

public class RaceUIManager : MonoBehaviour {
	public static RaceUIManager self;

	public GameObject m_RunningPanel;
	public GameObject m_FailPanel;
	public GameObject m_PausePanel;

	public GameObject challengePanel;
	public GameObject teachPanel;
	public UIButtonMessage challengeBackMessage;
	
	public GameObject missionCompletePanel;

	public GameObject m_CountdownPanel;
	public UISprite m_CountdownSprite;
	
	
	private void Awake () {
		self = this;
	}

	private void Start () {
		// Applies the saved volume before the opening countdown starts.
		AudioListener.volume = Data.Self.Volumn;
		
		StartRun ();
		
		if(Data.Self.RemoveAdDay == System.DateTime.Now.DayOfYear)
			return;
	}
	
	private void CompleteToChallenge () {
		// Points the challenge panel's back button at ChallengeToComplete, so leaving the list
		// returns to the result screen.
		challengeBackMessage.functionName = "ChallengeToComplete";

		missionCompletePanel.SetActive(false);
		challengePanel.SetActive(true);
		
		FadeInPanel(challengePanel, 0);
	}
	
	private void ChallengeToComplete () {
		
		missionCompletePanel.SetActive(true);
		challengePanel.SetActive(false);
		
		FadeInPanel(missionCompletePanel, 0);
		
		// 1. 直接销毁banner
		if(UIManager.self.bannerView != null)
		{
			UIManager.self.bannerView.Destroy();
			UIManager.self.bannerView = null;
		}
		
		ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.HomeScreen);
	}
	
	private void FailToChallenge () {
		// Same back-button retargeting, here returning to the fail panel.
		challengeBackMessage.functionName = "ChallengeToFail";
		
		m_FailPanel.SetActive(false);
		challengePanel.SetActive(true);
		
		FadeInPanel(challengePanel, 0);
	}

	
	private void ChallengeToFail () {
		m_FailPanel.SetActive(true);
		challengePanel.SetActive(false);
		
		FadeInPanel(m_FailPanel, 0);
		

		// 1. 直接销毁banner
		if(UIManager.self.bannerView != null)
		{
			UIManager.self.bannerView.Destroy();
			UIManager.self.bannerView = null;
		}
		
		ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.HomeScreen);
	}
	
	/// <summary>
	/// Only swaps panels; the time scale is changed by the HUD's OnPause.
	/// </summary>
	public void Pause () {
		m_RunningPanel.SetActive(false);
		m_PausePanel.SetActive(true);
	}
	
	public void Resume () {
		StartCoroutine(ExecuteResume());
	}
	
	private IEnumerator ExecuteResume ()
	{
		// StartCoroutine runs this step at once. When Resume follows OnPause, the pause panel that
		// Pause just showed is hidden in the same call.
		m_PausePanel.SetActive(false);
		yield return StartCoroutine(ExecuteCountdown());
		m_RunningPanel.SetActive(true);
	}
	
	public void StartRun () {
		
		Camera3.self.StartAnimation();

		StartCoroutine (ExecuteStartRun ());
	}

	private IEnumerator ExecuteStartRun () {

		m_RunningPanel.SetActive (false);
		
		yield return StartCoroutine (ExecuteCountdown ());
		
		m_RunningPanel.SetActive (true);
	}
	
	public void RaceOver () {
		StartCoroutine(ExecuteRaceOver());
	}
	
	private IEnumerator ExecuteRaceOver () {
		
		// Waits one frame before swapping panels.
		yield return 1;
		
		m_RunningPanel.SetActive(false);
		m_FailPanel.SetActive (true);
		
		// 1. 直接销毁banner
		if(UIManager.self.bannerView != null)
		{
			UIManager.self.bannerView.Destroy();
			UIManager.self.bannerView = null;
		}
		
		ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.HomeScreen);
		// The fail panel stays transparent for one second before fading in.
		FadeInPanel(m_FailPanel, 1);
	}
	
	public void MissionComplete () {
		StartCoroutine(ExecuteMissionComplete());
	}
	
	private IEnumerator ExecuteMissionComplete () {
		
		
		yield return 1;
		
		m_RunningPanel.SetActive(false);
		missionCompletePanel.SetActive(true);
		
		FadeInPanel(missionCompletePanel, 0);
	}

	public void Resurrect () {
		StartCoroutine(ExecuteResurrect());
	}
	
	private IEnumerator ExecuteResurrect () {
		m_FailPanel.SetActive(false);
		yield return StartCoroutine (ExecuteCountdown ());
		
		m_RunningPanel.SetActive (true);
		FadeInPanel(m_RunningPanel, 0);
		
		MotorbikeSimu.self.m_GameState = GameState.running;
	}
	
	public void RunAgain () {
		StartCoroutine(ExecuteRunAgain());
	}
	
	private IEnumerator ExecuteRunAgain () {
		yield return StartCoroutine (ExecuteCountdown ());
		
		m_RunningPanel.SetActive (true);
		
		FadeInPanel(m_RunningPanel, 0);
		
		MotorbikeSimu.self.m_GameState = GameState.running;
	}
	
	private IEnumerator ExecuteCountdown () {
		
		// Game state enters countdown first. WaitForSeconds uses scaled time, so the three seconds
		// only pass while Time.timeScale is above zero.
		MotorbikeSimu.self.m_GameState = GameState.countdown;
		m_CountdownPanel.SetActive (true);
		
		m_CountdownSprite.spriteName = "UI_3";
		yield return new WaitForSeconds (1);
		m_CountdownSprite.spriteName = "UI_2";
		yield return new WaitForSeconds (1);
		m_CountdownSprite.spriteName = "UI_1";
		yield return new WaitForSeconds (1);
		
		m_CountdownPanel.SetActive (false);
		MotorbikeSimu.self.m_GameState = GameState.running;
	}
	
	private void FadeInPanel (GameObject panelObj, float waitTime) {
		StartCoroutine(ExecuteFadeInPanel(panelObj, waitTime));
	}
	
	private IEnumerator ExecuteFadeInPanel (GameObject panelObj, float waitTime) {
		// Requires a UIPanel on the object. Alpha is set to 0 before the wait, so the panel stays
		// hidden during it.
		UIPanel panel = panelObj.GetComponent<UIPanel>();
		
		panel.alpha = 0;
		yield return new WaitForSeconds(waitTime);
		while(panel.alpha < 1)
		{
			// Alpha grows by frame time, so a full fade takes about one second of scaled time;
			// e.g. at 60 fps each frame adds about 0.017.
			panel.alpha += Time.deltaTime;
			
			yield return 1;
		}
	}
}
