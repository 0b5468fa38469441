/*
 * Plays a crash sound when a collision's relative speed exceeds 2, and draws each contact normal
 * as a debug ray.
 */
using UnityEngine;

public class carcrashes : MonoBehaviour {
	public AudioSource audio2;
	public bool car10;

	void Start () {
	}

	void OnCollisionEnter (Collision collision)
	{		
		foreach (ContactPoint contact in collision.contacts)
		{
			Debug.DrawRay(contact.point, contact.normal, Color.white);
		}
		if (collision.relativeVelocity.magnitude > 2f)
		audio2.Play();	
	}
}
