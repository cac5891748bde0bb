/*
 * Forwards trigger entries on this collider to the obstacle's handler, so they count as hits on
 * it.
 */
using UnityEngine;

public class Car13Trigger : MonoBehaviour {

    public ObstacleController obstacleController;

    void OnTriggerEnter(Collider other)
    {
        obstacleController.OnTriggerEnter(other);
    }
}
