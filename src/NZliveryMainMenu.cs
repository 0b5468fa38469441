/*
 * Lets the player step through liveries on a menu screen. The left and right buttons only change
 * livery by one. Every frame, Update shows or hides the air filter, clamps and wraps the value,
 * applies the chosen material to six renderers and saves the choice to "liverynz". resetback is
 * the value at which stepping right wraps back to 0.
 */
using UnityEngine;

public class NZliveryMainMenu : MonoBehaviour {

	public Material[] materials;
	public int livery, resetback;
	
	public Renderer af, b, c, i, rno, w;
	
	public GameObject airfilter;
	
	void Start ()
	{
		livery = PlayerPrefs.GetInt("liverynz");
	}
	
	private void FixedUpdate ()
	{
	
	}
	
	
	void Update () 
	{
	
	if (livery == 9)
		{
		airfilter.SetActive (false);
		}
		else
		{
		airfilter.SetActive (true);
		}
	
	// A negative value is replaced by the last livery, resetback minus 1, before the index is
	// taken.
	if (livery <= -1)
	{
	livery = resetback - 1;
	}
	
	if (materials.Length == 0)
			return;

		int index = livery;
		// For example, with 10 materials a livery of 12 becomes index 2.
		index %= materials.Length;
		
		af.sharedMaterial = materials[index];
		b.sharedMaterial = materials[index];
		c.sharedMaterial = materials[index];
		i.sharedMaterial = materials[index];
		rno.sharedMaterial = materials[index];
		w.sharedMaterial = materials[index];
	
	
	
	// Only values 0 to 15 are written to "liverynz". Any other value is still applied to the
	// renderers but is not saved.
	if (livery == 0)
			{
			PlayerPrefs.SetInt ("liverynz", 0);
			livery = 0;
			}
	
	if (livery == 1)
			{
			PlayerPrefs.SetInt ("liverynz", 1);
			livery = 1;
			}
			
	if (livery == 2)
			{
			PlayerPrefs.SetInt ("liverynz", 2);
			livery = 2;
			}
			
	if (livery == 3)
			{
			PlayerPrefs.SetInt ("liverynz", 3);
			livery = 3;
			}
			
	if (livery == 4)
			{
			PlayerPrefs.SetInt ("liverynz", 4);
			livery = 4;
			}
			
	if (livery == 5)
			{
			PlayerPrefs.SetInt ("liverynz", 5);
			livery = 5;
			}
			
	if (livery == 6)
			{
			PlayerPrefs.SetInt ("liverynz", 6);
			livery = 6;
			}
			
	if (livery == 7)
			{
			PlayerPrefs.SetInt ("liverynz", 7);
			livery = 7;
			}
			
	if (livery == 8)
			{
			PlayerPrefs.SetInt ("liverynz", 8);
			livery = 8;
			}
			
	if (livery == 9)
			{
			PlayerPrefs.SetInt ("liverynz", 9);
			livery = 9;
			}
			
	if (livery == 10)
			{
			PlayerPrefs.SetInt ("liverynz", 10);
			livery = 10;
			}
			
			
			
	if (livery == 11)
			{
			PlayerPrefs.SetInt ("liverynz", 11);
			livery = 11;
			}
			
	if (livery == 12)
			{
			PlayerPrefs.SetInt ("liverynz", 12);
			livery = 12;
			}
			
			
	if (livery == 13)
			{
			PlayerPrefs.SetInt ("liverynz", 13);
			livery = 13;
			}
			
	if (livery == 14)
			{
			PlayerPrefs.SetInt ("liverynz", 14);
			livery = 14;
			}
			
	if (livery == 15)
			{
			PlayerPrefs.SetInt ("liverynz", 15);
			livery = 15;
			}
			
	// This wrap comes after the save, so for one frame livery equals resetback. On that frame its
	// material is picked by modulo and, if resetback is 15 or less, it is saved before the next
	// frame saves 0.
	if (livery == resetback)
			{
			livery = 0;
			}
	
	}
	
	/// <summary>
	/// Nothing else happens here. The next Update applies and saves the new value.
	/// </summary>
	public void rightlivery ()
	{
		livery ++;
	}
	
	public void leftlivery ()
	{
		livery --;
	}
	
}
