using UnityEngine;

/// <summary>
/// The chase camera: after each frame's updates it sits behind and above its car and looks at it,
/// unless paused.
/// </summary>
public class VehicleCameraFollow : MonoBehaviour {

	public Transform target;
	public float distance = 6f;
	public float height = 2.5f;
	public bool paused;

	void LateUpdate () 
	{
		if (paused)
		{
			return;
		}
		transform.position = target.position - target.forward * distance + Vector3.up * height;
		transform.LookAt (target);
	}
}
