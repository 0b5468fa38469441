using UnityEngine;

public class CameraLookAt : MonoBehaviour {

	public Transform target;

	// Update is called once per frame
	void Update () {
		// Re-aimed every frame so the camera keeps facing target as it moves.
		transform.LookAt (target);
	}
}
