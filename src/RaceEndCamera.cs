/*
 * Each time it is enabled, stops the camera animation and plays a clip picked at random from
 * animationNames, rewound to its start.
 */
using UnityEngine;

public class RaceEndCamera : MonoBehaviour {

    public string[] animationNames = new string[]{"RaceEndWander"};

    void OnEnable()
    {
        PlayAnimation();
    }

    private void PlayAnimation()
    {
        GetComponent<Animation>().Stop();
        string tempName = animationNames[Random.Range(0, animationNames.Length)];
        GetComponent<Animation>()[tempName].time = 0;
        GetComponent<Animation>().Play(tempName);
    }
}
