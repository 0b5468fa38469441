/*
 * Reads the Penalty flag that PauseMenu.Start sets to 1 and that its quit and main-menu handlers
 * reset to 0. While the flag is 1, it deducts 16 points once from the player's saved championship
 * total and flashes a warning; otherwise it shows a plain reminder.
 */
using UnityEngine;
using UnityEngine.UI;

public class PenaltyForNotExiting : MonoBehaviour {
    public Text message;
    public int penalty;
    public GameObject penaltysound;
    public float flash;
    public int championshipnumber;
    public int playerscore;
    public bool penaltygiven;

	// Use this for initialization
	void Start () {

        penalty = PlayerPrefs.GetInt("Penalty", 0);

        // penalty keeps the value read here for the life of the object, so the warning keeps
        // flashing after the saved flag is cleared below.
        if (penalty == 1)
        {
            penaltygiven = true;
        }
        championshipnumber = PlayerPrefs.GetInt("championshipnumber", 0);
	}
	
	// Update is called once per frame
	void Update () {


        // penaltygiven limits each deduction to a single frame. Championships 3, 4 and 6 use the
        // playerloon key, and 1, 2 and 5 use the HumanCar key. For 7 and 8 no branch matches and
        // nothing is deducted. For example, 40 saved points become 24.
        if (championshipnumber == 3 && penaltygiven)
        {
            playerscore = PlayerPrefs.GetInt("ChampionshipPoints-3-playerloon", 0);
            PlayerPrefs.SetInt("ChampionshipPoints-3-playerloon", (playerscore - 16));
            penaltygiven = false;
        }

        if (championshipnumber == 4 && penaltygiven)
        {
            playerscore = PlayerPrefs.GetInt("ChampionshipPoints-4-playerloon", 0);
            PlayerPrefs.SetInt("ChampionshipPoints-4-playerloon", (playerscore - 16));
            penaltygiven = false;
        }

        if (championshipnumber == 6 && penaltygiven)
        {
            playerscore = PlayerPrefs.GetInt("ChampionshipPoints-6-playerloon", 0);
            PlayerPrefs.SetInt("ChampionshipPoints-6-playerloon", (playerscore - 16));
            penaltygiven = false;
        }

        if (championshipnumber == 1 && penaltygiven)
        {
            playerscore = PlayerPrefs.GetInt("ChampionshipPoints-1-HumanCar", 0);
            PlayerPrefs.SetInt("ChampionshipPoints-1-HumanCar", (playerscore - 16));
            penaltygiven = false;
        }

        if (championshipnumber == 2 && penaltygiven)
        {
            playerscore = PlayerPrefs.GetInt("ChampionshipPoints-2-HumanCar", 0);
            PlayerPrefs.SetInt("ChampionshipPoints-2-HumanCar", (playerscore - 16));
            penaltygiven = false;
        }

        if (championshipnumber == 5 && penaltygiven)
        {
            playerscore = PlayerPrefs.GetInt("ChampionshipPoints-5-HumanCar", 0);
            PlayerPrefs.SetInt("ChampionshipPoints-5-HumanCar", (playerscore - 16));
            penaltygiven = false;
        }

        if (penalty == 1)
        {
           
            PlayerPrefs.SetInt("Penalty", 0);
        }


        // flash counts up from 0 to 2 seconds and then wraps. Above 1 the red warning shows, and
        // below 1 the text is blank, so the warning blinks every two seconds.
        flash = flash + Time.deltaTime;

		if(flash > 2)
		{
			flash = 0;
		}

		if(penalty == 0)
		{
			message.color = Color.black;
			message.text = "Make Sure You Exit The Game Properly";
		}

		if(penalty == 1 && championshipnumber > 0)
		{
			if(flash > 1)
			{
				message.color = Color.red;
                message.text = "You Didn't Exit The Game Properly. You Have Been Penalized";
				penaltysound.SetActive(true);
			}
			if(flash < 1)
			{
				message.text = "";
			}
		}
	}
}
