using UnityEngine;

/// <summary>
/// Unlocks the extra races once a licence is owned and sends career mode to the scene for the saved
/// level.
/// </summary>
public class CareerMode : MonoBehaviour {

    public int NationalA;
    private int NationalB;

    private string levelKey = "level";
    public int levelB=1;


    private string NationalKey = "National";

    public GameObject crazyrace;
    public GameObject f1test;

    private void Update()
    {

        //NationalA is the overall number of racing licences the player owns.  If the player owns one the extra races are unlocked
        NationalA = PlayerPrefs.GetInt(NationalKey, 0);
        // Re-read every frame so a value saved elsewhere takes effect without reloading this
        // scene.
        levelB = PlayerPrefs.GetInt(levelKey, 1);


        // The extra races are only switched on here, never off, so they stay shown once unlocked.
        if (NationalA>= 1)
        {
            crazyrace.SetActive(true); 
            f1test.SetActive(true);

        }

    }

    //Once the player has selected the career mode they will be taken to their current test
    public void careermode()
    {
        // Levels 1 to 10 each map to one scene; any other value loads nothing.
        if (levelB == 1)
        {
            Application.LoadLevel("whitetoprace");
        }

        if (levelB == 2)
        {
            Application.LoadLevel("yellowtoprace");
        }

        if (levelB == 3)
        {
            Application.LoadLevel("bluetoprace");
        }

        if (levelB == 4)
        {
            Application.LoadLevel("redtoprace");
        }

        if (levelB == 5)
        {
            Application.LoadLevel("superstartoprace");
        }

        if (levelB == 6)
        {
            Application.LoadLevel("eurotoprace");
        }

        if (levelB == 7)
        {
            Application.LoadLevel("britishtoprace");
        }

        if (levelB == 8)
        {
            Application.LoadLevel("fig8world");
        }
        if (levelB == 9)
        {
            Application.LoadLevel("goldtoprace");
        }
        if (levelB == 10)
        {
            Application.LoadLevel("nationaltoprace");
        }
    }

}
