/*
 * Tutorial HUD. Each frame, it shows the vital and energy bars and the overheat warning, and
 * Escape toggles pause through OnPause like the other race HUDs.
 */
using UnityEngine;

public class TutorialRunningPanel : MonoBehaviour {
	public static TutorialRunningPanel self;
	
	public delegate void PauseDelegate ();
	public  static event PauseDelegate pauseEvent;


	public UISprite m_EnergySprite;
	public UISprite m_VitalSprite;

	public GameObject warnObject;
	public bool testFire;
	
	private float previousTimeScale;

	private void Awake () {
		self = this;
	}

	private void Update () {
		// Escape is ignored while the tutorial card is open, since that card already holds the
		// time scale at 0 and OnPause would swap it.
		if(Input.GetKeyDown(KeyCode.Escape) && !TeachPanel.self.teachPanel.activeSelf)
			OnPause();
		
		m_VitalSprite.fillAmount = MotorbikeSimu.self.m_Attribute.vital / MotorbikeSimu.self.m_Attribute.maxVital;
		m_EnergySprite.fillAmount = MotorbikeSimu.self.m_Attribute.energy / MotorbikeSimu.self.m_Attribute.maxEnergy;
		warnObject.SetActive(testFire || MotorbikeSimu.self.m_Attribute.energy >= MotorbikeSimu.self.m_Attribute.maxEnergy * 0.8f);
	}

	
	public void OnPause () {
		float timeScale = previousTimeScale;
		previousTimeScale = Time.timeScale;
		Time.timeScale = timeScale;
		
		if(pauseEvent != null)
			pauseEvent();
		
		RaceUIManager.self.Pause();
	}
}
