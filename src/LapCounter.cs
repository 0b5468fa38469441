using UnityEngine;

/// <summary>
/// Counts the laps of the car it sits on: one more each time the car enters the finish line.
/// </summary>
public class LapCounter : MonoBehaviour {

	public float lap;

	void OnTriggerEnter (Collider other)
	{
		if (other.CompareTag ("finishline"))
		{
			lap++;
		}
	}
}
