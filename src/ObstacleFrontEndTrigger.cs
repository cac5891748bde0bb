/*
 * Looks up the ObstacleController on its parent the first time this object is enabled and keeps it
 * for later enables.
 */
using UnityEngine;

public class ObstacleFrontEndTrigger : MonoBehaviour
{
    private ObstacleController m_MyController;
    void OnEnable()
    {
        if (m_MyController == null)
        {
            m_MyController = transform.parent.GetComponent<ObstacleController>();
        }
    }

    void OnTriggerEnter()
    {
    }
}
