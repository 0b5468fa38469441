using UnityEngine;

/// <summary>
/// The loon car's engine sound: its pitch follows the car's speed.
/// </summary>
[RequireComponent(typeof(Rigidbody), typeof(AudioSource))]
public class AudioController : MonoBehaviour {

	public float idlepitch = 0.5f;
	public float pitchperspeed = 0.05f;

	void Update () 
	{
		GetComponent<AudioSource>().pitch = idlepitch + GetComponent<Rigidbody>().velocity.magnitude * pitchperspeed;
	}
}
