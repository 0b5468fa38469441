/*
 * Moves a waypoint between two markers depending on which player last entered this trigger:
 * Player1 sends it to green and Player2 to red, every frame until the other player enters.
 */
using UnityEngine;

public class changelanes : MonoBehaviour {
	public Transform waypoint;
	public Transform red;
	public Transform green;
	public bool touch1;
	public bool touch2;

	void start () {
	
	}
	public void Update(){
		if (touch1){
		waypoint.transform.position = green.transform.position;
		}
				if (touch2){
		waypoint.transform.position = red.transform.position;
		}

	}
	void OnTriggerEnter (Collider side) 
	{

		
		if (side.GetComponent<Collider>().tag == "Player1")
		{
			
			touch1 = true;
			touch2 = false;
		}
				if (side.GetComponent<Collider>().tag == "Player2")
		{
			
			touch2 = true;
			touch1 = false;
		}
	}

}
