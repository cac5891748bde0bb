using UnityEngine;

/// <summary>
/// Shows its tutorial hint the first time anything enters the trigger; later entries are ignored.
/// </summary>
public class TutorialTrigger : MonoBehaviour 
{
	public TutorialType type;

	private bool isTriggered;

	private void Awake () 
	{
		isTriggered = false;
	}

	private void OnTriggerEnter () 
	{
		if(isTriggered)
			return;

		isTriggered = true;

		TeachPanel.self.ShowTutorial(type);
	}
}
