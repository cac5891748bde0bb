/*
 * Makes other follow this object's rotation, offset by self's starting rotation: other equals rot
 * times this rotation.
 */
using UnityEngine;

public class QuaternionTest : MonoBehaviour 
{
	public Transform other;
	public Transform self;
	public Quaternion rot;


	void Start () 
	{
		rot = self.rotation;
		other.rotation = rot;
	}

	void Update () 
	{
		other.rotation = rot*transform.rotation;
	}
}
