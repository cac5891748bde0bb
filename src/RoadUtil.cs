using UnityEngine;

/// <summary>
/// A road piece's spline and start point, and the cars placed on it.
/// </summary>
public class RoadUtil : MonoBehaviour
{
    public SplineController m_SplineController;
    public Transform startPoint;

    public string[] carTags;
    public int[] carIndexes;
    public float[] carShifts;

    /// <summary>
    /// The root position that puts startPoint on location, with the root's current rotation.
    /// </summary>
    public Vector3 translateToParentPosition(Vector3 location)
    {
        return location - (startPoint.position - transform.root.position);
    }

    public void ShowTrap()
    {
        for (int i = 0; i < carTags.Length; i++)
        {
            GameObject car = ObjectPool.self.getObject(carTags[i]);
            car.GetComponent<ObstacleController>().SetSplineControllerAndSpeed(m_SplineController, CompeteManager.self.obstacleCarSpeed, carIndexes[i], carShifts[i]);
            car.SetActive(true);
        }
    }
}
