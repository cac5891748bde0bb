/*
 * Spins the object about its local x axis at m_Speed degrees per second, starting from its initial
 * local angles.
 */
using UnityEngine;

public class WheelRotate : MonoBehaviour
{
    public float m_Speed = 10;
    private Vector3 localEuler;

    void Start()
    {
        localEuler = transform.localEulerAngles;
    }

    void Update()
    {
        localEuler.x += m_Speed * Time.deltaTime;
        transform.localEulerAngles = localEuler;
    }
}
