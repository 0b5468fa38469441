using UnityEngine;

/// <summary>
/// Holds the car on the grid until release seconds after the level loaded, then lets it go.
/// </summary>
[RequireComponent(typeof(Rigidbody))]
public class releasecars : MonoBehaviour {

	public float release;
	public bool released;

	void Start () 
	{
		GetComponent<Rigidbody>().isKinematic = true;
	}

	void Update () 
	{
		if (!released && Time.timeSinceLevelLoad > release)
		{
			GetComponent<Rigidbody>().isKinematic = false;
			released = true;
		}
	}
}
