/*
 * In-race HUD for the open-ended run. Each frame, it shows score, distance, coin balance, vital
 * and energy bars and an overheat warning. Escape calls OnPause, which toggles Time.timeScale and
 * switches to the pause screen. CoinAnimation briefly enlarges the coin icon, and ShowCarObj
 * places a marker horizontally.
 */
using UnityEngine;

public class RunningPanel : MonoBehaviour {
	public static RunningPanel self;
	
	public delegate void PauseDelegate();
	public static event PauseDelegate pauseEvent;
	
	public UISprite m_EnergySprite;
	public UISprite m_VitalSprite;
	public UILabel scoreLabel;
	public UILabel distanceLabel;
	public UILabel coinLabel;
	
	public GameObject warnObject;
	
	public GameObject carObj;
	public GameObject coinObject;
	/// <summary>
	/// Seconds the coin icon stays enlarged; set by CoinAnimation and counted down each frame.
	/// </summary>
	private float coinScaleTime;
	public float coinScaleLength;
	public float coinScaleSize;
	
	public bool testFire;
	
	private float previousTimeScale;
	
	private void Awake () {
		self = this;
	}
	private void Start()
	{
		// With 0 stored, the first OnPause sets the time scale to 0 and keeps the running value.
		previousTimeScale = 0;
	}
	
	private void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
			OnPause();
		
		// Score and distance are truncated here, e.g. 12.9 shows 12.
		scoreLabel.text = string.Empty + (int) MotorbikeSimu.self.m_Attribute.score;
		distanceLabel.text = string.Empty + (int) MotorbikeSimu.self.m_Attribute.distance;
		coinLabel.text = string.Empty + Data.Self.CurrentCoin;
		
		m_VitalSprite.fillAmount = MotorbikeSimu.self.m_Attribute.vital / MotorbikeSimu.self.m_Attribute.maxVital;
		m_EnergySprite.fillAmount = MotorbikeSimu.self.m_Attribute.energy / MotorbikeSimu.self.m_Attribute.maxEnergy;
		warnObject.SetActive(testFire || MotorbikeSimu.self.m_Attribute.energy >= MotorbikeSimu.self.m_Attribute.maxEnergy * 0.8f);
		
		coinScaleTime -= Time.deltaTime;
		// With coinScaleLength 0.3 and coinScaleSize 1.5, the icon shows at 1.5 scale for about
		// 0.3 s.
		coinObject.transform.localScale = Vector3.one * (coinScaleTime > 0 ? coinScaleSize : 1);
	}
	
	/// <summary>
	/// A negative depth mirrors x across the screen, for example 100 on an 800-pixel screen gives
	/// 700. The result is clamped to the screen.
	/// </summary>
	public void ShowCarObj(bool show, float x, float depth)
	{
		// Only x is replaced. The marker's screen y and depth are kept, so it maps back at the
		// same distance from the camera.
		Vector3 vec = UICamera.currentCamera.WorldToScreenPoint(carObj.transform.position);
		if(depth < 0)
			vec.x = Screen.width - x;
		else
			vec.x = x;
		vec.x = Mathf.Clamp(vec.x, 0, Screen.width);
		
		carObj.transform.position = UICamera.currentCamera.ScreenToWorldPoint(vec);
		
		carObj.SetActive(show);
	}
	
	public void OnPause () {
		float timeScale = previousTimeScale;
		previousTimeScale = Time.timeScale;
		Time.timeScale = timeScale;
		
		if(pauseEvent != null)
			pauseEvent();
		
		RaceUIManager.self.Pause();
	}
	
	public void CoinAnimation () {
		coinScaleTime = coinScaleLength;
	}
	
	private void OnEnable ()
	{
	}
	
	private void OnDisable ()
	{
	}
}
