/*
 * On each activation, spawns the obstacle explosion prefab at the marker's position and plays the
 * car crash sound.
 */
using UnityEngine;

public class DeadObstacle : MonoBehaviour {

    public Transform explosionTrans;
	
    void OnEnable()
    {
        Instantiate(CompeteManager.self.ObstacleExplosionPrefab, explosionTrans.position, Quaternion.identity);
        SoundManager.self.CarCrash();
    }
}
