/*
 * HUD for timed races. On enable, it prints the gold, silver and bronze limits from
 * TrackController. Each frame, it shows the vital and energy bars, an overheat warning and the
 * elapsed time. Escape or a button calls OnPause, which toggles the time scale and hands the
 * screen to RaceUIManager.
 */
using UnityEngine;

public class FixedRaceRunningPanel : MonoBehaviour {
	public static FixedRaceRunningPanel self;
	
	public delegate void PauseDelegate ();
	public  static event PauseDelegate pauseEvent;
	
	public UISprite m_EnergySprite;
	public UISprite m_VitalSprite;
	
	public UILabel timeElapseLabel;
	public UILabel goldTimeLabel;
	public UILabel silverTimeLabel;
	public UILabel bronzeTimeLabel;
	
	public GameObject warnObject;
	public bool testFire;
	
	/// <summary>
	/// Time scale to restore on the next OnPause. It starts at 0, so the first call freezes time.
	/// </summary>
	private float previousTimeScale;
	
	private void Awake () {
		self = this;
	}
	
	private void OnEnable () {
		goldTimeLabel.text = TimeToString(	TrackController.self.timeLimitGold);
		silverTimeLabel.text = TimeToString(TrackController.self.timeLimitSilver);
		bronzeTimeLabel.text = TimeToString(TrackController.self.timeLimitBronze);
	}

	private void OnDisable () {
	}
	
	private void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
			OnPause();
		
		m_VitalSprite.fillAmount = MotorbikeSimu.self.m_Attribute.vital / MotorbikeSimu.self.m_Attribute.maxVital;
		m_EnergySprite.fillAmount = MotorbikeSimu.self.m_Attribute.energy / MotorbikeSimu.self.m_Attribute.maxEnergy;
		// The warning shows at 80% of max energy or above, e.g. from 80 of 100.
		warnObject.SetActive(testFire || MotorbikeSimu.self.m_Attribute.energy >= MotorbikeSimu.self.m_Attribute.maxEnergy * 0.8f);
		
		timeElapseLabel.text = TimeToString(TrackController.self.timeElapse);
	}
	
	public void OnPause () {
		// Swaps the stored and current scale. From 1 with 0 stored, a call pauses (scale 0, stores
		// 1); the next call restores 1.
		float timeScale = previousTimeScale;
		previousTimeScale = Time.timeScale;
		Time.timeScale = timeScale;
		
		if(pauseEvent != null)
			pauseEvent();
		
		RaceUIManager.self.Pause();
	}
	
	private string TimeToString (float seconds) {
		// Hours, minutes and seconds, each as two digits: 3725 s gives 01:02:05.
		return string.Format("{0:D2}:{1:D2}:{2:D2}", (int)(seconds / 3600), (int) (seconds%3600 / 60), (int) (seconds % 60));
	}
}
