/*
 * On start, reads the saved "liverynz" index, hides the air filter only for livery 9, and gives
 * this renderer and six others the same material from the array.
 */
using UnityEngine;

public class NZlivery : MonoBehaviour {

	public Material[] materials;
	public int livery;
	public Renderer rend;
	
	public Renderer af, b, c, i, rno, w;
	
	public GameObject airfilter;
	
	void Start ()
	{
		livery = PlayerPrefs.GetInt("liverynz");
		if (livery == 9)
		{
		airfilter.SetActive (false);
		}
		else
		{
		airfilter.SetActive (true);
		}
		
		
		rend = GetComponent<Renderer>();
		rend.enabled = true;

		if (materials.Length == 0)
			return;

		int index = livery;
		// The modulo wraps the index into the array. For example, livery 12 with 10 materials uses
		// materials[2].
		index %= materials.Length;
	
		rend.sharedMaterial = materials[index];
		
		af.sharedMaterial = materials[index];
		b.sharedMaterial = materials[index];
		c.sharedMaterial = materials[index];
		i.sharedMaterial = materials[index];
		rno.sharedMaterial = materials[index];
		w.sharedMaterial = materials[index];
}
}
