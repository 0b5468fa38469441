/*
 * On start, reads the saved "cartype" and "livery". It marks liveries 4, 5, 7 and 12 as sapphire
 * and all others as mondeo. It then applies that livery's material to this renderer and ten
 * others.
 */
using UnityEngine;

public class NZvsLoonLivery : MonoBehaviour {

	public Material[] materials;
	public int livery;
	public Renderer rend;
	
		public bool mondeo;
		
		public bool sapphire;
	
	public Renderer bwoa, rrc, rwa, sqa, co, np, cos, nps, bss, rrcs;
	
	public int car;
	
	void Start ()
	{
		
		car = PlayerPrefs.GetInt ("cartype");
		
		livery = PlayerPrefs.GetInt("livery");
		
		// The two flags are set only here and always hold opposite values.
		if (livery ==4 || livery ==5 || livery ==7 || livery ==12)
		{
		sapphire = true;
		mondeo = false;
		}
		else 
		{
		sapphire = false;
		mondeo = true;
		}
		
		
		
		rend = GetComponent<Renderer>();
		rend.enabled = true;

		if (materials.Length == 0)
			return;

		int i = livery;
		// The modulo wraps the index. For example, livery 12 with 8 materials uses materials[4].
		i %= materials.Length;
	
		rend.sharedMaterial = materials[i];
		
		bwoa.sharedMaterial = materials[i];
		rrc.sharedMaterial = materials[i];
		sqa.sharedMaterial = materials[i];
		rwa.sharedMaterial = materials[i];
		co.sharedMaterial = materials[i];
		np.sharedMaterial = materials[i];
		cos.sharedMaterial = materials[i];
		nps.sharedMaterial = materials[i];
		bss.sharedMaterial = materials[i];
		rrcs.sharedMaterial = materials[i];
}
}
