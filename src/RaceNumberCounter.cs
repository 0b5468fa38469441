/*
 * Counts races started, both per championship and per career, each time the race scene starts, and
 * shows the current race number next to the saved championship total. Start chooses the counter
 * from the championshipnumber key and the nz or loon flag, increments it and saves it back. Update
 * then watches for the last race of the championship and sets its Champquit flag once.
 */
using UnityEngine;
using UnityEngine.UI;

public class RaceNumberCounter : MonoBehaviour {

    public int racenumber;
    public int racenumbercareer;
    public int racenumbercareernz;

    public int numberofchampionshipraces;
    public Text championshipracetotal;
    public Text championshipraces;

    public int championshipnumber;
    public bool nz;
    public bool loon;
    public int newchamp;
    public bool test;
    public bool stopracecount;

	// Use this for initialization
	void Start () {

        racenumbercareer = PlayerPrefs.GetInt("racenumberlooncareer", 0);
        racenumbercareernz = PlayerPrefs.GetInt("racenumbernzcareer", 0);
        championshipnumber = PlayerPrefs.GetInt("championshipnumber", 0);
        newchamp = PlayerPrefs.GetInt("startnew", 0);

        // A startnew value of 1 marks a new championship. The flag is cleared here, so only the
        // first race skips loading the saved count.
        if(newchamp == 1)
        {
            test = true;
            PlayerPrefs.SetInt("startnew", 0);
        }


        // Career counts are split by championship: 3, 4, 6, 7 and 8 count toward the loon career,
        // and 1, 2 and 5 toward the nz career. RaceStats reads these keys to average points per
        // race.
        if (loon && (championshipnumber == 3 || championshipnumber == 4 || championshipnumber == 6 || championshipnumber == 7 || championshipnumber == 8))
        {
                    racenumbercareer++;
                    PlayerPrefs.SetInt("racenumberlooncareer", racenumbercareer);
        }
        if (nz && (championshipnumber == 1 || championshipnumber == 2 || championshipnumber == 5))
        {
            racenumbercareernz++;
            PlayerPrefs.SetInt("racenumbernzcareer", racenumbercareernz);
        }



        // When newchamp is 1 the saved count is not read, so racenumber starts from the field's
        // own value; with the default 0, the first race of a new championship is numbered 1.
        // Otherwise a saved 3 becomes race 4. RandomGrid reads the nz keys to order the grid.
        if (nz && championshipnumber == 1)
        {
            if(newchamp == 0)
            {
                racenumber = PlayerPrefs.GetInt("racenumbernz1", 0);
            }

            racenumber++;

            PlayerPrefs.SetInt("racenumbernz1", racenumber);
        }

        if (nz && championshipnumber == 2)
        {

            if (newchamp == 0)
            {
                racenumber = PlayerPrefs.GetInt("racenumbernz2", 0);
            }

            racenumber++;

            PlayerPrefs.SetInt("racenumbernz2", racenumber);
        }

        if (nz && championshipnumber == 5)
        {

            if (newchamp == 0)
            {
                racenumber = PlayerPrefs.GetInt("racenumbernz5", 0);
            }

            racenumber++;

            PlayerPrefs.SetInt("racenumbernz5", racenumber);
        }


        if (loon && championshipnumber == 3)
        {
            if(newchamp == 0)
            {
                racenumber = PlayerPrefs.GetInt("racenumberloon3", 0);
            }

            racenumber++;
            PlayerPrefs.SetInt("racenumberloon3", racenumber);
        }

        if (loon && championshipnumber == 4)
        {

            if (newchamp == 0)
            {
                racenumber = PlayerPrefs.GetInt("racenumberloon4", 0);
            }

            racenumber++;
            PlayerPrefs.SetInt("racenumberloon4", racenumber);
        }

        if (loon && championshipnumber == 6)
        {

            if (newchamp == 0)
            {
                racenumber = PlayerPrefs.GetInt("racenumberloon6", 0);
            }

            racenumber++;
            PlayerPrefs.SetInt("racenumberloon6", racenumber);
        }

        if (loon && championshipnumber == 7)
        {

            if (newchamp == 0)
            {
                racenumber = PlayerPrefs.GetInt("racenumberloon7", 0);
            }

            racenumber++;
            PlayerPrefs.SetInt("racenumberloon7", racenumber);
        }

        if (loon && championshipnumber == 8)
        {

            if (newchamp == 0)
            {
                racenumber = PlayerPrefs.GetInt("racenumberloon8", 0);
            }

            racenumber++;
            PlayerPrefs.SetInt("racenumberloon8", racenumber);
        }




        // championshipracetotal is only read here, not written. F0 prints the integer with no
        // decimals.
        numberofchampionshipraces = PlayerPrefs.GetInt("championshipracetotal", 0);

        championshipracetotal.text = numberofchampionshipraces.ToString("F0");
        championshipraces.text = racenumber.ToString("F0");


    }

    // Update is called once per frame
    void Update()
    {



        // The final race is 6 for championships 1 and 2, 12 for 5, 10 for 3, 4, 6 and 7, and 4 for
        // 8. Because this check runs in Update, it comes after every Start in the scene, including
        // any that clears the same key as PauseMenu.Start does. stopracecount makes the write
        // happen only once.
        if(championshipnumber == 1 && racenumber == 6 && !stopracecount)
        {
            stopracecount = true;
            PlayerPrefs.SetInt("Champquit1", 1);
        }

           if(championshipnumber == 2 && racenumber == 6 && !stopracecount)
           {
               stopracecount = true;
               PlayerPrefs.SetInt("Champquit2", 1);
           }

        if(championshipnumber == 5 && racenumber == 12 && !stopracecount)
        {
            stopracecount = true;
            PlayerPrefs.SetInt("Champquit5", 1);
        }

        if (championshipnumber == 3 && racenumber == 10 && !stopracecount)
        {
            stopracecount = true;
            PlayerPrefs.SetInt("Champquit3", 1);
        }

        if (championshipnumber == 4 && racenumber == 10 && !stopracecount)
        {
            stopracecount = true;
            PlayerPrefs.SetInt("Champquit4", 1);
        }

        if (championshipnumber == 6 && racenumber == 10 && !stopracecount)
        {
            stopracecount = true;
            PlayerPrefs.SetInt("Champquit6", 1);
        }

        if (championshipnumber == 7 && racenumber == 10 && !stopracecount)
        {
            stopracecount = true;
            PlayerPrefs.SetInt("Champquit7", 1);
        }

        if (championshipnumber == 8 && racenumber == 4 && !stopracecount)
        {
            stopracecount = true;
            PlayerPrefs.SetInt("Champquit8", 1);
        }


    }
}
