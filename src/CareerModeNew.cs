/*
 * Reads the owned licence count and the career level from PlayerPrefs every frame, and when
 * careermode() is called it loads the race scene that matches that level.
 */
using UnityEngine;

public class CareerModeNew : MonoBehaviour
{

    public int NationalA;
    private int NationalB;

    private string levelKey = "level";
    public int levelB = 1;


    private string NationalKey = "National";


    private void Update()
    {

        //NationalA is the overall number of racing licences the player owns
        NationalA = PlayerPrefs.GetInt(NationalKey, 0);
        // A missing key gives 1, so a new player starts at the first scene. Because this runs each
        // frame, careermode() uses the value from the most recent frame.
        levelB = PlayerPrefs.GetInt(levelKey, 1);


   

    }

    //Once the player has selected the career mode they will be taken to their current test
    public void careermode()
    {

        // Levels 1 to 10 each map to one scene, and any other level loads nothing.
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
