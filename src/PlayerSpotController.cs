/*
 * Spawn point: on Start it moves the motorbike to this pose, assigns the first spline, resurrects
 * it, resets the follow camera and activates the bike.
 */
using UnityEngine;

public class PlayerSpotController : MonoBehaviour {

    public SplineController firstSpline;
    // Use this for initialization
    void Start()
    {
        MotorbikeSimu.self.transform.rotation = transform.rotation;
        MotorbikeSimu.self.transform.position = transform.position;
        MotorbikeSimu.self.SetCurrentSplineController(firstSpline);
        MotorbikeSimu.self.Resurrect();
        smoothfollow.self.ResetCamera();
        MotorbikeSimu.self.gameObject.SetActive(true);
    }
}
