/*
 * Moves the menu camera between three anchor transforms. Each public call starts a MoveTo
 * coroutine. The coroutine lerps the position and slerps the rotation from wherever the camera
 * stands toward the target's pose, one frame at a time, and then snaps onto it.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// The menu camera: moves between the main, character and car views over about a second.
/// </summary>
public class UICameraController : MonoBehaviour
{
    public static UICameraController self;

    public Transform mainPoint;
    public Transform characterPoint;
    public Transform carPoint;

    void Awake()
    {
        self = this;
    }

    public void MainToCharacter()
    {
        StartCoroutine(MoveTo(characterPoint));
    }

    public void CharacterToMain()
    {
        StartCoroutine(MoveTo(mainPoint));
    }

    public void CharacterToCar()
    {
        StartCoroutine(MoveTo(carPoint));
    }

    public void CarToCharacter()
    {
        StartCoroutine(MoveTo(characterPoint));
    }

    private IEnumerator MoveTo(Transform point)
    {
        Vector3 fromPosition = transform.position;
        Quaternion fromRotation = transform.rotation;
        for (float t = 0; t < 1; t += Time.deltaTime)
        {
            transform.position = Vector3.Lerp(fromPosition, point.position, t);
            transform.rotation = Quaternion.Slerp(fromRotation, point.rotation, t);
            yield return null;
        }
        // The last frame of the loop leaves t just under 1, so these lines land exactly on the
        // target.
        transform.position = point.position;
        transform.rotation = point.rotation;
    }
}
