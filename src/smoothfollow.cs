/*
 * Keeps the race camera a set distance behind and height above its target, easing toward that spot
 * each frame while facing the target; ResetCamera jumps there at once.
 */
using UnityEngine;

/// <summary>
/// The race camera: follows behind its target and looks at it.
/// </summary>
public class smoothfollow : MonoBehaviour
{
    public static smoothfollow self;

    public Transform target;
    public float distance = 10;
    public float height = 5;

    void Awake()
    {
        self = this;
    }

    void Update()
    {
        // A factor of deltaTime times 5 closes about a twelfth of the remaining gap per frame at
        // 60 frames a second.
        transform.position = Vector3.Lerp(transform.position, Behind(), Time.deltaTime * 5);
        transform.rotation = Quaternion.LookRotation(target.position - transform.position);
    }

    public void ResetCamera()
    {
        transform.position = Behind();
        transform.rotation = Quaternion.LookRotation(target.position - transform.position);
    }

    private Vector3 Behind()
    {
        return target.position - target.forward * distance + Vector3.up * height;
    }
}
