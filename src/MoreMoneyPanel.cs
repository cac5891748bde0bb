using UnityEngine;
using System.Collections;

public class MoreMoneyPanel : MonoBehaviour {
	public static MoreMoneyPanel self;

	public GameObject dialog;

	private void Awake () {
		self = this;

		dialog.SetActive(false);
	}

	/// <summary>
	/// Started by name so that OnClose, and a later request, can stop it with StopCoroutine(string).
	/// </summary>
	public void ShowDialog () {
		StopCoroutine("ExecuteShowDialog");
		StartCoroutine("ExecuteShowDialog");
	}

	/// <summary>
	/// Shows the dialog and hides it again by itself after 3 seconds.
	/// </summary>
	private IEnumerator ExecuteShowDialog () {
		dialog.SetActive(true);
		yield return new WaitForSeconds (3);

		dialog.SetActive(false);
	}
	
	public void OnClose () {
		StopCoroutine("ExecuteShowDialog");
		
		dialog.SetActive(false);
	}
}
