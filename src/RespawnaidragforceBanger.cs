using UnityEngine;

/// <summary>
/// Puts a stuck AI car back on the track: after respawntime seconds below stuckspeed it is moved
/// to its target and stopped.
/// </summary>
[RequireComponent(typeof(Rigidbody))]
public class RespawnaidragforceBanger : MonoBehaviour {

	public Transform target;
	public float stuckspeed = 1f;
	public float respawntime = 5f;
	public float stucktime;

	void Update () 
	{
		if (GetComponent<Rigidbody>().velocity.magnitude < stuckspeed)
		{
			stucktime = stucktime + Time.deltaTime;
		}
		else
		{
			stucktime = 0f;
		}
		if (stucktime > respawntime)
		{
			transform.position = target.position;
			GetComponent<Rigidbody>().velocity = Vector3.zero;
			stucktime = 0f;
		}
	}
}
