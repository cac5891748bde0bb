/*
 * An obstacle: any trigger entry deactivates it and activates a pooled wreck named after it plus
 * "_dead", placed at the obstacle's position and rotation.
 */
using UnityEngine;

public class FixedRaceObstacleController : MonoBehaviour {
    
    void OnTriggerEnter()
    {
        ApplyDead();
    } 

    void ApplyDead()
    {
        this.gameObject.SetActive(false);
        GameObject temp = ObjectPool.self.getObject(this.gameObject.name + "_dead");
        temp.transform.position = this.transform.position;
        temp.transform.rotation = this.transform.rotation;
        temp.SetActive(true);
    }
}
