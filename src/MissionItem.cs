/*
 * One level entry in the challenge list. On enable, it shows play or unlock depending on the
 * stored unlock state, along with the star earned, the best time and the unlock price. Unlock
 * spends coins and refreshes the entry; OnPlay selects the level and moves on to character
 * selection.
 */
using UnityEngine;

public class MissionItem : MonoBehaviour {
	public int levelIndex;
	public int unlockPrice;
	
	public UILabel priceLabel;
	public UILabel bestTimeLabel;
	
	public GameObject playButton;
	public GameObject unlockButton;
	
	public GameObject goldStar;
	public GameObject silverStar;
	public GameObject bronzeStar;
	
	private void OnEnable () {
		
		if(Data.Self.GetLevelUnlocked(levelIndex))
		{
			playButton.SetActive(true);
			unlockButton.SetActive(false);
		}
		else
		{
			playButton.SetActive(false);
			unlockButton.SetActive(true);
		}
		
		// Stars 3, 2 and 1 map to gold, silver and bronze; any other value, such as 0, hides all
		// three.
		int star = Data.Self.GetLevelStar(levelIndex);
		goldStar.SetActive(star==3);
		silverStar.SetActive(star == 2);
		bronzeStar.SetActive(star == 1);
		
		bestTimeLabel.text = TimeToString(Data.Self.GetLevelBestTime(levelIndex));
		
		priceLabel.text = string.Empty + unlockPrice;
	}
	
	public virtual void OnPlay () {
		
		// Locked levels ignore the press.
		if(Data.Self.GetLevelUnlocked(levelIndex))
		{
			Data.Self.CurrentChallenageLevel = levelIndex;
			
			UIManager.self.ChallengeToCharacter();
		}
	}
	
	public void Unlock () {
		if(Data.Self.CurrentCoin >= unlockPrice)
		{
			Data.Self.CurrentCoin -= unlockPrice;
			Data.Self.SetLevelUnlocked (levelIndex, true);
			// Re-run so the play button replaces the unlock button at once.
			OnEnable ();
		}
		else
		{
			// Coins are not deducted when the balance falls short.
			MoreMoneyPanel.self.ShowDialog();
		}
	}
	
	private string TimeToString (float seconds) {
		// 如果没有完成。返回--:--:--
		if(seconds == 0)
		{
			return "--:--:--";
		}
		return string.Format("{0:D2}:{1:D2}:{2:D2}", (int)(seconds / 3600), (int) (seconds%3600 / 60), (int) (seconds % 60));
	}
}
