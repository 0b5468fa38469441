/*
 * Drives three option toggles by swapping an on image and an off image. Bleeper and squeal are
 * saved floats that alternate between 1 and 2. adaptivenumber starts from the saved "level" and
 * only cycles in memory. Update redraws the images from the fields every frame, and the buttons
 * only change fields and keys. easy, medium and hard save "level" 1 to 3, set "levelset", and
 * clear the Champquit1 to Champquit8 flags.
 */
using UnityEngine;

public class NZoptionscreen : MonoBehaviour {

	public float bleepernumber;
	public GameObject imageon, imageoff;
	
	public float squealnumber;
	public GameObject squealimageon, squealimageoff;
	
	public float adaptivenumber;
	public GameObject adaptiveimageon, adaptiveimageoff;
	
	
	void Start () 
	{
		bleepernumber = PlayerPrefs.GetFloat ("bleeper", 1);
		squealnumber = PlayerPrefs.GetFloat ("squeal", 1);
		// The other menus' level buttons save "level" as an int, easy/medium/hard as a float.
		adaptivenumber = PlayerPrefs.GetFloat ("level", PlayerPrefs.GetInt ("level", 0));
		
	}
	
	private void Update ()
	{
		if (bleepernumber == 1)
		{
		imageon.SetActive (true);
		imageoff.SetActive (false);
		}
		if (bleepernumber == 2)
		{
		imageon.SetActive (false);
		imageoff.SetActive (true);
		}
		// Values above 2 fall back to 1 on the next frame, and 1 is saved.
		if (bleepernumber > 2)
		{
		bleepernumber = 1;
		PlayerPrefs.SetFloat ("bleeper", bleepernumber);
		}
		
		
		
		if (squealnumber == 1)
		{
		squealimageon.SetActive (true);
		squealimageoff.SetActive (false);
		}
		if (squealnumber == 2)
		{
		squealimageon.SetActive (false);
		squealimageoff.SetActive (true);
		}
		
		
		// Trace: any loaded level from 0 to 3 becomes 3 and shows the on image. Pressing
		// adaptiveadd gives 4, which shows the off image. Pressing again gives 5, which leaves the
		// images as they are and is reset to 3 on the same frame. adaptivenumber is never saved
		// here.
		if (adaptivenumber < 4)
		{
		adaptiveimageon.SetActive (true);
		adaptiveimageoff.SetActive (false);
		}
		if (adaptivenumber == 4)
		{
		adaptiveimageon.SetActive (false);
		adaptiveimageoff.SetActive (true);
		}
		if (adaptivenumber == 0 || adaptivenumber == 1 || adaptivenumber == 2 || adaptivenumber == 3)
		{
		adaptivenumber = 3;
		}
		
		if (adaptivenumber == 5)
		{
		adaptivenumber = 3;
		}
	}
	
	
	/// <summary>
	/// Pressing from 2 gives 3, which Update turns back into a saved 1 on the next frame. This
	/// handler also clears Champquit1.
	/// </summary>
	public void addon ()
	{
		PlayerPrefs.SetInt ("Champquit1", 0);
		bleepernumber = bleepernumber + 1;
		PlayerPrefs.SetFloat ("bleeper", bleepernumber);
	}
	
	public void squeal ()
	{
	
		squealnumber = squealnumber + 1;
		PlayerPrefs.SetFloat ("squeal", squealnumber);
		// Squeal wraps inside the handler itself: 2 becomes 3 and is saved, then 1 is saved over
		// it straight away.
		if (squealnumber >= 3)
		{
		squealnumber = 1;
		PlayerPrefs.SetFloat ("squeal", squealnumber);
		}
	}
	
	public void adaptiveadd ()
	{
		adaptivenumber = adaptivenumber + 1;
	}
	
	/// <summary>
	/// easy, medium and hard differ only in the "level" value they save, 1, 2 and 3.
	/// </summary>
	public void easy ()
	{
		PlayerPrefs.SetFloat ("levelset", 1);
		PlayerPrefs.SetFloat ("level", 1);
		PlayerPrefs.SetInt ("Champquit1", 0);
		PlayerPrefs.SetInt ("Champquit2", 0);
		PlayerPrefs.SetInt ("Champquit3", 0);
		PlayerPrefs.SetInt ("Champquit4", 0);
		PlayerPrefs.SetInt ("Champquit5", 0);
		PlayerPrefs.SetInt ("Champquit6", 0);
		PlayerPrefs.SetInt ("Champquit7", 0);
		PlayerPrefs.SetInt ("Champquit8", 0);
	}
	
	public void medium ()
	{
		PlayerPrefs.SetFloat ("levelset", 1);
		PlayerPrefs.SetFloat ("level", 2);
		PlayerPrefs.SetInt ("Champquit1", 0);
		PlayerPrefs.SetInt ("Champquit2", 0);
		PlayerPrefs.SetInt ("Champquit3", 0);
		PlayerPrefs.SetInt ("Champquit4", 0);
		PlayerPrefs.SetInt ("Champquit5", 0);
		PlayerPrefs.SetInt ("Champquit6", 0);
		PlayerPrefs.SetInt ("Champquit7", 0);
		PlayerPrefs.SetInt ("Champquit8", 0);
	}
	
	public void hard ()
	{
		PlayerPrefs.SetFloat ("levelset", 1);
		PlayerPrefs.SetFloat ("level", 3);
		PlayerPrefs.SetInt ("Champquit1", 0);
		PlayerPrefs.SetInt ("Champquit2", 0);
		PlayerPrefs.SetInt ("Champquit3", 0);
		PlayerPrefs.SetInt ("Champquit4", 0);
		PlayerPrefs.SetInt ("Champquit5", 0);
		PlayerPrefs.SetInt ("Champquit6", 0);
		PlayerPrefs.SetInt ("Champquit7", 0);
		PlayerPrefs.SetInt ("Champquit8", 0);
	}
}
