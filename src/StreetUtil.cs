using UnityEngine;

/// <summary>
/// Sits on each road piece's root: where the piece ends, and whether its end was already hit.
/// </summary>
public class StreetUtil : MonoBehaviour
{
    public RoadUtil myRoadUtil;
    public bool showObstacle;
    public Transform endPoint;

    private bool isTriggered;

    /// <summary>
    /// Cleared each time the piece comes out of the pool, so a pooled road works again.
    /// </summary>
    void OnEnable()
    {
        isTriggered = false;
    }

    public Vector3 GetEndLocation()
    {
        return endPoint.position;
    }

    public Quaternion GetEndRotation()
    {
        return endPoint.rotation;
    }

    public bool IsTriggered()
    {
        return isTriggered;
    }

    public void Triggered()
    {
        isTriggered = true;
    }

    /// <summary>
    /// The cars on this piece's spline go back to the pool with it.
    /// </summary>
    public void recycleRoads()
    {
        myRoadUtil.m_SplineController.Recycle();
    }
}
