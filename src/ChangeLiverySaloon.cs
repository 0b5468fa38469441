/*
 * Chooses and persists the car livery on a selection screen. Two public methods step the livery
 * counter by one, and Update reapplies the result every frame. Update wraps the counter, puts the
 * matching material on ten renderers, decides which of two car models is shown by moving it to a
 * view point, and saves the livery and car type to PlayerPrefs.
 */
using UnityEngine;

public class ChangeLiverySaloon : MonoBehaviour{
	public Material[] materials;
	public int livery;
	/// <summary>
	/// resetback is the number of liveries in the cycle. A counter equal to it wraps to 0, and -1
	/// wraps to resetback - 1.
	/// </summary>
	public int resetback;

	public Renderer bwoa;
	public Renderer rrc;
	public Renderer rwa;
	public Renderer sqa;
	public Renderer co;
	public Renderer np;
	public Renderer cos;
	public Renderer nps;
	public Renderer bss;
	public Renderer rrcs;

	public bool mondeo;
	public bool sapphire;
	public Transform mondeocar;
	public Transform sapphirecar;
	public Transform inview;
	public Transform outview;

	void Start(){
		livery = PlayerPrefs.GetInt ("livery", 0);
	}

	void FixedUpdate() {
	}

	void Update() {
		// Stepping left from 0 gives -1, which is replaced by the last livery, resetback minus 1,
		// before the material index is taken.
		if (livery <= -1) {
			livery = resetback - 1;
		}

		// bwoa is replaced by this object's own Renderer every frame, so a Renderer set on that
		// field in the inspector isn't used.
		bwoa = GetComponent<Renderer>();
		bwoa.enabled = true;
		// With no materials, Update returns here, which also skips the car swap, the saving and
		// the wrap at the end.
		if (materials.Length == 0) {
			return;
		}
		int index = livery;
		// The modulo keeps the index inside the array. For example, with 18 materials and
		// resetback 18, a counter of 18 shows material 0 for one frame before the wrap below sets
		// it to 0.
		index = index % materials.Length;

		bwoa.sharedMaterial = materials[index];
		rrc.sharedMaterial = materials[index];
		sqa.sharedMaterial = materials[index];
		rwa.sharedMaterial = materials[index];
		co.sharedMaterial = materials[index];
		np.sharedMaterial = materials[index];
		cos.sharedMaterial = materials[index];
		nps.sharedMaterial = materials[index];
		bss.sharedMaterial = materials[index];
		rrcs.sharedMaterial = materials[index];

		// Liveries 4, 5, 7 and 12 use the second model and save cartype 1. Every other livery
		// shows the first model and saves 0.
		if (livery == 4 || livery == 5 || livery == 7 || livery == 12) {
			sapphire = true;
			mondeo = false;
			PlayerPrefs.SetInt ("cartype", 1);
		} else {
			sapphire = false;
			mondeo = true;
			PlayerPrefs.SetInt ("cartype", 0);
		}

		if (sapphire == true) {
			sapphirecar.transform.position = inview.transform.position;
			mondeocar.transform.position = outview.transform.position;
		} else {
			sapphirecar.transform.position = outview.transform.position;
			mondeocar.transform.position = inview.transform.position;
		}

		// Only values 0 to 17 are saved, so a counter at resetback is never written before it
		// wraps.
		if (livery == 0) {
			PlayerPrefs.SetInt ("livery", 0);
			livery = 0;
		}
		if (livery == 1) {
			PlayerPrefs.SetInt ("livery", 1);
			livery = 1;
		}
		if (livery == 2) {
			PlayerPrefs.SetInt ("livery", 2);
			livery = 2;
		}
		if (livery == 3) {
			PlayerPrefs.SetInt ("livery", 3);
			livery = 3;
		}
		if (livery == 4) {
			PlayerPrefs.SetInt ("livery", 4);
			livery = 4;
		}
		if (livery == 5) {
			PlayerPrefs.SetInt ("livery", 5);
			livery = 5;
		}
		if (livery == 6) {
			PlayerPrefs.SetInt ("livery", 6);
			livery = 6;
		}
		if (livery == 7) {
			PlayerPrefs.SetInt ("livery", 7);
			livery = 7;
		}
		if (livery == 8) {
			PlayerPrefs.SetInt ("livery", 8);
			livery = 8;
		}
		if (livery == 9) {
			PlayerPrefs.SetInt ("livery", 9);
			livery = 9;
		}
		if (livery == 10) {
			PlayerPrefs.SetInt ("livery", 10);
			livery = 10;
		}
		if (livery == 11) {
			PlayerPrefs.SetInt ("livery", 11);
			livery = 11;
		}
		if (livery == 12) {
			PlayerPrefs.SetInt ("livery", 12);
			livery = 12;
		}
		if (livery == 13) {
			PlayerPrefs.SetInt ("livery", 13);
			livery = 13;
		}
		if (livery == 14) {
			PlayerPrefs.SetInt ("livery", 14);
			livery = 14;
		}
		if (livery == 15) {
			PlayerPrefs.SetInt ("livery", 15);
			livery = 15;
		}
		if (livery == 16) {
			PlayerPrefs.SetInt ("livery", 16);
			livery = 16;
		}
		if (livery == 17) {
			PlayerPrefs.SetInt ("livery", 17);
			livery = 17;
		}

		// The wrap comes after the material and save steps, so the next Update applies livery 0.
		if (livery == resetback) {
			livery = 0;
		}

	}

	/// <summary>
	/// These change only the counter. Wrapping and saving happen in the next Update.
	/// </summary>
	public void rightlivery(){
		livery += 1;
	}

	public void leftlivery(){
		livery -= 1;
	}

}
