/*
 * Keeps the volume slider, the stored volume and AudioListener.volume in step; slider changes
 * write both immediately.
 */
using UnityEngine;

public class OptionPanel : MonoBehaviour {
	public UISlider slider;

	private void OnEnable () {
		slider.sliderValue = Data.Self.Volumn;
		
		AudioListener.volume = Data.Self.Volumn;
	}

	public void OnSliderChange () {
		Data.Self.Volumn = UIProgressBar.current.value;
		
		AudioListener.volume = UIProgressBar.current.value;
	}
}
