/*
 * Picks a car's paint from a saved preference on startup: each enabled flag reads its own
 * PlayerPrefs key, wraps that number into the materials array and assigns the chosen material to
 * this object's renderer.
 */
using UnityEngine;

public class YourLivery : MonoBehaviour 
{

	public Material[] materials;
	public int livery;
	public int liveryv;
	public int liveryc;
	public Renderer rend;

	public bool granada;
	public bool capri;
	public bool volvo;

	void Start() 
	{ 
		if(granada)
		{				
			livery = PlayerPrefs.GetInt("livery", 0);
			rend = GetComponent<Renderer>();
			rend.enabled = true;
			
			// An empty array returns from Start, so any flags checked after this one are skipped.
			if (materials.Length == 0) 
			return;
	
			int index = livery;
			index %= materials.Length;

			rend.sharedMaterial = materials[index];
		}

		if(volvo)
		{				
			liveryv = PlayerPrefs.GetInt("liveryv", 0);
			rend = GetComponent<Renderer>();
			rend.enabled = true;
			
			if (materials.Length == 0) 
			return;
	
			int indexv = liveryv;
			// Wraps the saved value into range, e.g. liveryv 4 with 3 materials gives index 1.
			indexv %= materials.Length;

			rend.sharedMaterial = materials[indexv];
		}

		if(capri)
		{				
			liveryc = PlayerPrefs.GetInt("liveryc", 0);
			rend = GetComponent<Renderer>();
			rend.enabled = true;
			
			if (materials.Length == 0) 
			return;
	
			int indexc = liveryc;
			indexc %= materials.Length;

			rend.sharedMaterial = materials[indexc];
		}
	}
}
