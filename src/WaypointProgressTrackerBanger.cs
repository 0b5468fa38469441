using UnityEngine;

/// <summary>
/// Moves the AI car's steering target round the circuit: once the car is within reach of the
/// target, the target goes on to the next waypoint, and after the last back to the first.
/// </summary>
public class WaypointProgressTrackerBanger : MonoBehaviour {

	public Transform target;
	public Transform[] waypoints;
	public float reach = 10f;
	public int progress;

	void Start () 
	{
		if (waypoints.Length > 0)
		{
			target.position = waypoints[progress].position;
		}
	}

	void Update () 
	{
		if (waypoints.Length > 0 && (target.position - transform.position).magnitude < reach)
		{
			progress = (progress + 1) % waypoints.Length;
			target.position = waypoints[progress].position;
		}
	}
}
