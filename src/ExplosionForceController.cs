/*
 * On every physics collision, logs it and spawns the assigned explosion-force object at the first
 * contact point.
 */
using UnityEngine;

public class ExplosionForceController : MonoBehaviour {

    public GameObject explosionForceObject;

    void OnCollisionEnter(Collision collision)
    {
        Debug.Log("Collision enter");
        Instantiate(explosionForceObject, collision.contacts[0].point, Quaternion.identity);
    }
}
