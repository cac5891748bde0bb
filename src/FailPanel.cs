/*
 * Drives the game-over panel. While enabled, it copies the run's score, distance and coins from
 * MotorbikeSimu every frame and runs a ten-second resurrect offer before switching to the stats
 * window. Resurrect charges coins and hands control back through MotorbikeSimu and RaceUIManager.
 * BackToMainScene saves records and loads scene 0.
 */
using UnityEngine;

public class FailPanel : MonoBehaviour {
	public UILabel scoreLabel;
	public UILabel distanceLabel;
	public UILabel coinLabel;
	public UILabel resurrectCoinLabel;
	
	public GameObject resurrectWindow;
	public GameObject statsWindow;
	public UISlider resurrectSlide;
	
	/// <summary>
	/// Seconds left on the resurrect offer; reset to 10 each time the panel is enabled.
	/// </summary>
	private float resurrectTime;
	
	protected virtual void OnEnable () {
		resurrectTime = 10f;
	}

	protected virtual void Update()
	{
		scoreLabel.text = string.Empty + Mathf.RoundToInt(MotorbikeSimu.self.m_Attribute.score);
		distanceLabel.text = string.Empty + Mathf.RoundToInt(MotorbikeSimu.self.m_Attribute.distance);
		coinLabel.text = string.Empty + Mathf.RoundToInt(MotorbikeSimu.self.m_Attribute.coin);
		// Price is resurrectCount times 10, e.g. a count of 2 costs 20 coins.
		resurrectCoinLabel.text = string.Empty + MotorbikeSimu.self.m_Attribute.resurrectCount * 10;
		
		resurrectTime -= Time.deltaTime;
		
		// The two windows are exclusive: the offer shows while time remains, and the stats show
		// once it drops below zero.
		resurrectWindow.SetActive(resurrectTime >=0);
		statsWindow.SetActive(resurrectTime < 0);
		
		// The slider runs from 1 down to 0 over the ten seconds, e.g. 2.5 s left gives 0.25.
		resurrectSlide.sliderValue = resurrectTime / 10f;
	}
	
	protected virtual void BackToMainScene () {
		// Stored records are truncated while labels round, e.g. a score of 99.6 is saved as 99 but
		// shown as 100.
		if(Data.Self.MaxScore < MotorbikeSimu.self.m_Attribute.score)
		{
			Data.Self.MaxScore = (int)MotorbikeSimu.self.m_Attribute.score;
		}
		if(Data.Self.MaxDistance < MotorbikeSimu.self.m_Attribute.distance)
		{
			Data.Self.MaxDistance = (int)MotorbikeSimu.self.m_Attribute.distance;
		}
		
		// Total distance grows with every finished run, whether or not it set a record.
		Data.Self.TotalDistance += (int)MotorbikeSimu.self.m_Attribute.distance;
		
		Application.LoadLevel(0);
	}
	
	private void Resurrect () {
		// Too few coins opens the top-up dialog and leaves the count and game state unchanged.
		if(Data.Self.CurrentCoin < MotorbikeSimu.self.m_Attribute.resurrectCount * 10)
		{
			MoreMoneyPanel.self.ShowDialog();
			return;
		}
		
		Data.Self.CurrentCoin -= MotorbikeSimu.self.m_Attribute.resurrectCount * 10;
		// Raising the count after paying makes the next resurrect cost 10 more.
		MotorbikeSimu.self.m_Attribute.resurrectCount ++;
		MotorbikeSimu.self.Resurrect();
		
		RaceUIManager.self.Resurrect();
	}
}
