/*
 * Clicking an item stores it in the static self and opens the shared unlock panel with its price.
 */
using UnityEngine;

public class CharacterUnlock : MonoBehaviour {
	public static CharacterUnlock self;
	
	public int index;
	public int price;
	
	private void OnClick()
	{
		self=this;
		
		CharacterPanel.self.unlockPanel.SetActive(true);
		CharacterPanel.self.priceLabel.text = string.Empty + price;
	}
}
