/*
 * Pause screen. When enabled, it removes the banner ad and shows an interstitial, and while open
 * it shows the rounded score.
 */
using UnityEngine;

public class PausePanel : MonoBehaviour {
	public UILabel scoreLabel;

	public GameObject confirmPanel;

	protected virtual void Update()
	{
		if(scoreLabel != null)
		{
			scoreLabel.text = "SCORE   " + Mathf.RoundToInt(MotorbikeSimu.self.m_Attribute.score);
		}
	}
	
	public void BackToMainScene () {
		
		Application.LoadLevel(0);
	}
	
	public void ShowConfirm()
	{
		confirmPanel.SetActive(true);
	}
	
	public void HideConfirm()
	{
		confirmPanel.SetActive(false);
	}
	
	/// <summary>
	/// Calling OnPause again restores the time scale saved when pausing, then RaceUIManager hides
	/// this panel and counts down. Subclasses swap in their own HUD.
	/// </summary>
	protected virtual void Resume () {
		RunningPanel.self.OnPause ();
		RaceUIManager.self.Resume();
	}
	
	private void OnEnable()
	{
		// 直接销毁banner
		if(UIManager.self.bannerView != null)
		{
			UIManager.self.bannerView.Destroy();
			UIManager.self.bannerView = null;
		}
		
		ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.HomeScreen);
	}
}
