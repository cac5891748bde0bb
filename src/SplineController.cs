using UnityEngine;

/// <summary>
/// Where a rider is along a spline: its point and heading, the index of the point it heads for,
/// and whether it has passed the last point.
/// </summary>
public class NextPoint
{
    public Vector3 point;
    public Quaternion rotation = Quaternion.identity;
    public bool isLastIndex;
    public int nextIndex;
    public float preTime;
}

/// <summary>
/// A path of points that the bike and the cars ride, chained to the next road's path.
/// </summary>
public class SplineController : MonoBehaviour
{
    public Transform[] points;
    public SplineController nextSplineController;

    public delegate void RecycleDelegate();
    public event RecycleDelegate m_SplineControllerRecycle;

    /// <summary>
    /// Tells the cars on this spline that its road goes back to the pool.
    /// </summary>
    public void Recycle()
    {
        if (m_SplineControllerRecycle != null)
            m_SplineControllerRecycle();
    }

    public Vector3 GetPointByIndex(int index)
    {
        return points[index].position;
    }

    /// <summary>
    /// Moves pre.point by speed * deltaTime toward point pre.nextIndex, passing on to the following
    /// points as each is reached, and faces along the way.
    /// </summary>
    public NextPoint GetNextPoint(NextPoint pre, float deltaTime, float speed)
    {
        float step = speed * deltaTime;
        while (pre.nextIndex < points.Length)
        {
            Vector3 target = points[pre.nextIndex].position;
            Vector3 way = target - pre.point;
            if (way.magnitude > 0)
                pre.rotation = Quaternion.LookRotation(way);
            if (way.magnitude > step)
            {
                pre.point = Vector3.MoveTowards(pre.point, target, step);
                break;
            }
            step -= way.magnitude;
            pre.point = target;
            pre.nextIndex++;
        }
        pre.isLastIndex = pre.nextIndex >= points.Length;
        pre.preTime = Time.time;
        return pre;
    }
}
