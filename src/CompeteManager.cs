/*
 * Each frame of a running race, this finds the competitor car nearest behind the bike within
 * warnDistance and tells the running panel whether and where to draw a warning for it. The static
 * self gives other scripts access to the one instance and its shared car values.
 */
using UnityEngine;

/// <summary>
/// Holds the competitor cars' shared values, and shows the nearest car coming up behind the bike on
/// the running panel.
/// </summary>
public class CompeteManager : MonoBehaviour
{
    public static CompeteManager self;

    public GameObject ObstacleExplosionPrefab;
    public float obstacleCarSpeed;
    public float warnDistance;

    void Awake()
    {
        self = this;
    }

    void Update()
    {
        // Nothing is shown or hidden outside the running state, or in scenes without a
        // RunningPanel.
        if (RunningPanel.self == null || MotorbikeSimu.self.m_GameState != GameState.running)
            return;

        Transform bike = MotorbikeSimu.self.transform;
        ObstacleController nearest = null;
        // The best distance starts at warnDistance, so farther cars never qualify. A negative dot
        // product with the bike's forward means the car is behind. For example, with warnDistance
        // 30 and cars 10 and 25 units behind, the 10-unit car wins.
        float nearestDistance = warnDistance;
        foreach (ObstacleController car in FindObjectsOfType<ObstacleController>())
        {
            Vector3 offset = car.transform.position - bike.position;
            if (Vector3.Dot(offset, bike.forward) < 0 && offset.magnitude <= nearestDistance)
            {
                nearest = car;
                nearestDistance = offset.magnitude;
            }
        }

        if (nearest == null)
        {
            RunningPanel.self.ShowCarObj(false, 0, 1);
            return;
        }
        // The panel gets the screen x and the depth z, not the screen y.
        Vector3 s = Camera.main.WorldToScreenPoint(nearest.transform.position);
        RunningPanel.self.ShowCarObj(true, s.x, s.z);
    }
}
