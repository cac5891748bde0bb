/*
 * End-of-tutorial screen whose button returns to scene 0.
 */
using UnityEngine;

public class TutorialCompletePanel : MonoBehaviour {

	public void BackToMainScene () {
		Application.LoadLevel(0);
	}
}
