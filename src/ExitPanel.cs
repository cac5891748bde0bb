/*
 * Quit dialog: cancel hides this panel, and exit closes the application.
 */
using UnityEngine;

public class ExitPanel : MonoBehaviour {

	private void OnCancel()
	{
		gameObject.SetActive(false);
	}

	private void OnExit()
	{
		Application.Quit();
	}
}
