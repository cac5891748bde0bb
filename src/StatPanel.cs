/*
 * Fills the stats screen from Data's saved records each time it is enabled: best score and
 * distance, total distance and cars destroyed.
 */
using UnityEngine;

public class StatPanel : MonoBehaviour {
	public UILabel maxScoreLabel;
	public UILabel maxDistanceLabel;
	public UILabel totalDistanceLabel;
	public UILabel destroyCarLabel;

	private void OnEnable () {
		maxScoreLabel.text = string.Empty + Data.Self.MaxScore;
		maxDistanceLabel.text = string.Empty + Data.Self.MaxDistance;
		totalDistanceLabel.text = string.Empty + Data.Self.TotalDistance;
		destroyCarLabel.text = string.Empty + Data.Self.DestroyCar;
	}
}
