/*
 * On start, moves the wheel to the moveto position when the saved cartype is 1.
 */
using UnityEngine;

public class MoveFrontWheels : MonoBehaviour {

public Transform wheel, moveto;


public int cartype;

	void Start () 
	{
		cartype = PlayerPrefs.GetInt ("cartype");
		
		if (cartype == 1)
		{
			wheel.transform.position = moveto.transform.position;
		}
	}
}
