/*
 * Lets the player toggle two saved on/off options and pick a frequency, storing each in
 * PlayerPrefs and showing the matching image. Each toggle cycles 1, 2, 1, with 1 showing the on
 * image and 2 the off image. Any other stored value leaves both images as they are in the scene.
 */
using UnityEngine;

public class PositionBleeper : MonoBehaviour {

    public float bleepernumber;
    public GameObject imageon;
    public GameObject imageoff;

    public float squealnumber;
    public GameObject squealimageon;
    public GameObject squealimageoff;

    public int howoftennumber;

	void Start () {

        // By default the bleeper starts off (2) and the squeal starts on (1). If howoften is not
        // saved, it falls back to the value the field already holds.
        bleepernumber = PlayerPrefs.GetFloat("bleeper", 2);
        squealnumber = PlayerPrefs.GetFloat("squeal", 1);
        howoftennumber = PlayerPrefs.GetInt("howoften", howoftennumber);

        if(bleepernumber == 1)
        {
            imageon.SetActive(true);
            imageoff.SetActive(false);
        }

        if(bleepernumber == 2)
        {
            imageon.SetActive(false);
            imageoff.SetActive(true);
        }


        if (squealnumber == 1)
        {
            squealimageon.SetActive(true);
            squealimageoff.SetActive(false);
        }

        if (squealnumber == 2)
        {
            squealimageon.SetActive(false);
            squealimageoff.SetActive(true);
        }



    }

    public void addon()
    {

        bleepernumber = bleepernumber + 1;

        PlayerPrefs.SetFloat("bleeper", bleepernumber);

        // The raw increment is saved first and overwritten once it wraps. So 2 becomes 3, is
        // saved, then is reset to 1 and saved again.
        if(bleepernumber >= 3)
        {
            bleepernumber = 1;
            PlayerPrefs.SetFloat("bleeper", bleepernumber);
        }
        
         if(bleepernumber == 1)
        {
            imageon.SetActive(true);
            imageoff.SetActive(false);
        }

        if(bleepernumber == 2)
        {
            imageon.SetActive(false);
            imageoff.SetActive(true);
        }

    }

    public void squeal()
    {

        squealnumber = squealnumber + 1;

        PlayerPrefs.SetFloat("squeal", squealnumber);

        if (squealnumber >= 3)
        {
            squealnumber = 1;
            PlayerPrefs.SetFloat("squeal", squealnumber);
        }

        if (squealnumber == 1)
        {
            squealimageon.SetActive(true);
            squealimageoff.SetActive(false);
        }

        if (squealnumber == 2)
        {
            squealimageon.SetActive(false);
            squealimageoff.SetActive(true);
        }

    }

    /// <summary>
    /// These three handlers write howoften to disk at once but do not update howoftennumber, which
    /// is read only in Start.
    /// </summary>
    public void low()
    {
        PlayerPrefs.SetInt("howoften", 30);
        PlayerPrefs.Save();
    }

    public void medium()
    {
        PlayerPrefs.SetInt("howoften", 15);
        PlayerPrefs.Save();
    }

    public void high()
    {
        PlayerPrefs.SetInt("howoften", 2);
        PlayerPrefs.Save();
    }
}
