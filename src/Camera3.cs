/*
 * Plays three camera clips in the order "Camera 3", "Camera 2", "Camera 1": each Over handler
 * starts the next clip, and Camera1Over stops animation and sets the game running.
 */
using UnityEngine;

public class Camera3 : MonoBehaviour {

    public static Camera3 self;

    void Awake()
    {
        self = this;
    }

    void Camera3Over()
    {
        GetComponent<Animation>().Play("Camera 2");
    }
    void Camera2Over()
    {
        GetComponent<Animation>().Play("Camera 1");
    }
    void Camera1Over()
    {
        GetComponent<Animation>().Stop();
        MotorbikeSimu.self.m_GameState = GameState.running;
    }

    public void StartAnimation()
    {

        GetComponent<Animation>().Play("Camera 3");
    }
}
