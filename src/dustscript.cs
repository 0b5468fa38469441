/*
 * Fades dust effects with a car's motion, setting the material alpha each frame from the car's
 * slide speed or forward speed.
 */
using UnityEngine;
using UnityEngine.UI;
public class dustscript : MonoBehaviour {
	public float fade;
	public GameObject humancar;
	private CarControllerFoneshale CarControllerFoneshale;
	
	public bool straightdirt;
	public bool cornerdirt;
	
	public WheelCollider wheelCollider ;
	public float slideSpeed ;
	public WheelHit correspondingGroundHit ;
	
	public bool scale;
	
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Uses this component's own slideSpeed, not the car's; 0.01 grows each axis by 0.9 per
		// frame.
		if (scale)
		transform.localScale += new Vector3(slideSpeed * 90, slideSpeed * 90f, slideSpeed * 90f);
	
		if (cornerdirt)
		{
			fade = (humancar.GetComponent<CarControllerFoneshale>().slideSpeed * 3f);
			Color mutecolor = GetComponent<Renderer>().material.color;
			mutecolor.a = fade;
			GetComponent<Renderer>().material.SetColor("_Color", mutecolor);
			wheelCollider.GetGroundHit(out correspondingGroundHit);
			
		}
		if (straightdirt)
		{
			// Alpha is speed over 75, so 37.5 gives 0.5; this block runs last and wins if both
			// flags are set.
			fade = ((humancar.GetComponent<CarControllerFoneshale>().speed )/ 75	);
			Color mutecolor = GetComponent<Renderer>().material.color;
			mutecolor.a = fade;
			GetComponent<Renderer>().material.SetColor("_Color", mutecolor);			
		}		
	}

}
