/*
 * Applies the saved livery to a car body and six other parts on startup, wrapping the stored
 * number into the materials array.
 */
using UnityEngine;

public class playersSkin : MonoBehaviour 
{

	public Material[] materials;
	public int livery;
	public Renderer rend;
	public Renderer rendarch;
	public Renderer rendbarg;
	public Renderer rendchas;
	public Renderer rendinstockbars;
	public Renderer rendstockchas;
	public Renderer rendinside;

	void Start() 
	{ 
		livery = PlayerPrefs.GetInt("livery", 0);
		rend = GetComponent<Renderer>();
		rend.enabled = true;
			
		if (materials.Length == 0) 
		return;
	
		int index = livery;
		// Wrap example: livery 5 with 3 materials selects index 2, which is then shared by all
		// seven renderers.
		index %= materials.Length;

		rend.sharedMaterial = materials[index];
		rendarch.sharedMaterial = materials[index];
		rendbarg.sharedMaterial = materials[index];
		rendchas.sharedMaterial = materials[index];
		rendinstockbars.sharedMaterial = materials[index];
		rendstockchas.sharedMaterial = materials[index];
		rendinside.sharedMaterial = materials[index];
	}
}
