/*
 * Defines empty Start and Update methods, so attaching this component has no effect.
 */
using UnityEngine;

public class NZstartrace : MonoBehaviour {

	void Start () 
	{
	
	}
	
	
	private void Update ()
	{
	
	}
	
	
}
