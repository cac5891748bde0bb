/*
 * Tutorial card. ShowTutorial shows the card for one TutorialType and freezes the game by setting
 * Time.timeScale to 0; OnOK hides it and sets the scale to 1.
 */
using UnityEngine;

public class TeachPanel : MonoBehaviour {
	public static TeachPanel self;
	
	public GameObject teachPanel;
	public GameObject accelerateObj;
	public GameObject explodeObj;
	public GameObject hitObj;
	public GameObject turnObj;

	private void Awake () {
		self = this;
	}
	
	public void ShowTutorial (TutorialType type) {
		// All four hints are hidden first so only the chosen one shows. A value outside the four
		// cases shows the card with no hint.
		accelerateObj.SetActive(false);
		explodeObj.SetActive(false);
		hitObj.SetActive(false);
		turnObj.SetActive(false);
		
		switch(type)
		{
		case TutorialType.accelerate:
			accelerateObj.SetActive(true);
			break;
		case TutorialType.explode:
			explodeObj.SetActive(true);
			break;
		case TutorialType.hit:
			hitObj.SetActive(true);
			break;
		case TutorialType.turn:
			turnObj.SetActive(true);
			break;
		}

		teachPanel.SetActive(true);

		Time.timeScale = 0;
	}

	public void OnOK () {
		teachPanel.SetActive(false);

		Time.timeScale = 1;
	}
}
