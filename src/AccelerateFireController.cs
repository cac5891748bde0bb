/*
 * Shows this object's renderer only while the motorbike simulation reports acceleration, checked
 * every frame.
 */
using UnityEngine;

public class AccelerateFireController : MonoBehaviour {

	void Update () {
        if (MotorbikeSimu.self.m_IsAccelerate)
        {
            GetComponent<Renderer>().enabled = true;
        }
        else
        {
            GetComponent<Renderer>().enabled = false;
        }
	}
}
