/*
 * Shows the end-of-race screen and keeps championship progress in PlayerPrefs, based on the active
 * championship number saved by other scenes. Start reads that number and the matching race counter
 * once. Each frame, Update sets the panels and messages and, when the counter reaches that
 * championship's final race, shows a completion message and sets a quit flag.
 * ChampionshipFinishCheck runs from Update every frame: it asks the ScoreManager in the scene to
 * save points, copies the player's points and standing into per-championship keys, and sets a win
 * flag when the player leads after the final race. NextRace picks the next scene, or the main menu
 * once the championship is complete.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChampionshipSchedules : MonoBehaviour {
	public Text message;
	public Text messageblk;
	public Text continuemessage;
	/// <summary>
	/// Read from PlayerPrefs in Start; 0 means no championship. Championships 1, 2 and 5 count
	/// races in racenumbernz, and 3, 4, 6, 7 and 8 count them in racenumber.
	/// </summary>
	public int championshipnumber;
	public int racenumber;
	public int racenumbernz;
	public int raceclass;
	public GameObject positionbox;
	public GameObject mainmenu;
	public GameObject championshiptable;
	public GameObject nextrace;
	public GameObject restart;
	public GameObject damage;
	public GameObject title;
	public GameObject race;
	public GameObject of;
	public GameObject total;

	/// <summary>
	/// Points and PIC keep the last points total and league position that ChampionshipFinishCheck
	/// copied into PlayerPrefs.
	/// </summary>
	public int Points;
	public int PIC;
	public int n323;
	public int n698;


    private ScoreManager scoreManager;
	public bool loonchampionship;
	public bool nzchampionship;

	// Use this for initialization
	void Start () {

		// A missing key gives 0, which sends Update down the single "Race Over" path.
		championshipnumber = PlayerPrefs.GetInt ("championshipnumber", 0);

		// Each championship has its own counter key, so for championship 1 the counter comes from
		// "racenumbernz1". The counter the championship doesn't use stays 0.
		if (championshipnumber == 1) {
			racenumbernz = PlayerPrefs.GetInt ("racenumbernz1", 0);
		}
		if (championshipnumber == 2) { 
			racenumbernz = PlayerPrefs.GetInt ("racenumbernz2", 0);
		}
		if (championshipnumber == 5) { 
			racenumbernz = PlayerPrefs.GetInt ("racenumbernz5", 0);
		}
		if (championshipnumber == 3) { 
			racenumber = PlayerPrefs.GetInt ("racenumberloon3", 0);
		}
		if (championshipnumber == 4) { 
			racenumber = PlayerPrefs.GetInt ("racenumberloon4", 0);
		}
		if (championshipnumber == 6) { 
			racenumber = PlayerPrefs.GetInt ("racenumberloon6", 0);
		}
		if (championshipnumber == 7) { 
			racenumber = PlayerPrefs.GetInt ("racenumberloon7", 0);
		}
		if (championshipnumber == 8) { 
			racenumber = PlayerPrefs.GetInt ("racenumberloon8", 0);
		}
		raceclass = PlayerPrefs.GetInt ("raceclass", 0);
		if (championshipnumber == 5) {
			loonchampionship = true;
		}
		if (championshipnumber == 6) {
			nzchampionship = true;
		}

	}

	// Update is called once per frame
	void Update () {

		// With no championship, only the race-over panels are shown: the restart button and the
		// table, with the race, title, damage and position widgets hidden.
		if (championshipnumber == 0) {
			continuemessage.text = "Race Over";	
			title.SetActive (false);
			race.SetActive (false);
			of.SetActive (false);
			total.SetActive (false);
			damage.SetActive (false);
			championshiptable.SetActive (true);
			mainmenu.SetActive (true);
			positionbox.SetActive (false);
			this.restart.SetActive (true);
			message.text = "Race Over";
			messageblk.text = "Race Over";

		}



		// Any championship shows the table, the main menu and the next-race button. The blocks
		// below can then change the messages.
		if (championshipnumber > 0) {
			damage.SetActive (false);
			championshiptable.SetActive (true);
			mainmenu.SetActive (true);
			nextrace.SetActive (true);
		}
		// The final race differs by championship: 6 for championships 1 and 2, 12 for 5, 10 for 3,
		// 4, 6 and 7, and 4 for 8. The same pairs of numbers are checked again in
		// ChampionshipFinishCheck and NextRace, so all three places must change together.
		if (championshipnumber == 1 && racenumbernz == 6) {
			ChampionshipFinishCheck ("323 Race Driver");
			positionbox.SetActive (false);
			continuemessage.text = "Continue";	
			message.text = "Rotorua Championship Completed";
			messageblk.text = "Rotorua Championship Completed";
			PlayerPrefs.SetInt("Champquit1",1);
		}
		if (championshipnumber == 2 && racenumbernz == 6) {
			ChampionshipFinishCheck ("323 Race Driver");
			positionbox.SetActive (false);
			continuemessage.text = "Continue";	
			message.text = "Palmerston Championship Completed";
			messageblk.text = "Palmerston Championship Completed";
			PlayerPrefs.SetInt("Champquit2",1);
		}
		if (championshipnumber == 3 && racenumber == 10) {
			ChampionshipFinishCheck ("Race Driver");
			positionbox.SetActive (false);
			continuemessage.text = "Continue";	
			message.text = "Skegness Championship Completed";
			messageblk.text = "Skegness Championship Completed";
			PlayerPrefs.SetInt("Champquit3",1);
		}
		if (championshipnumber == 4 && racenumber == 10) {
			ChampionshipFinishCheck ("Race Driver");
			positionbox.SetActive (false);
			continuemessage.text = "Continue";	
			message.text = "Mildenhall Championship Completed";
			messageblk.text = "Mildenhall Championship Completed";
			PlayerPrefs.SetInt("Champquit4",1);
		}
		// Championship 5 is the only one whose final race is 12 on racenumbernz.
		if (championshipnumber == 5 && racenumbernz == 12) {
			ChampionshipFinishCheck ("323 Race Driver");
			positionbox.SetActive (false);
			continuemessage.text = "Continue";	
			message.text = "NZ Track Championship Completed";
			messageblk.text = "NZ Track Championship Completed";
			PlayerPrefs.SetInt("Champquit5",1);
		}
		if (championshipnumber == 6 && racenumber == 10) {
			ChampionshipFinishCheck ("Race Driver");
			positionbox.SetActive (false);
			continuemessage.text = "Continue";	
			message.text = "Loon Championship Completed";
			messageblk.text = "Loon Championship Completed";
			PlayerPrefs.SetInt("Champquit6",1);
		}	
		if (championshipnumber == 7 && racenumber == 10) {
			ChampionshipFinishCheck ("Race Driver");
			positionbox.SetActive (false);
			continuemessage.text = "Continue";	
			message.text = "Norfolk Championship Completed";
			messageblk.text = "Norfolk Championship Completed";
			PlayerPrefs.SetInt("Champquit7",1);
		}	
		// Championship 8 finishes after only 4 races on racenumber.
		if (championshipnumber == 8 && racenumber == 4) {
			ChampionshipFinishCheck ("Race Driver");
			positionbox.SetActive (false);
			continuemessage.text = "Continue";	
			message.text = "British Championship Completed";
			messageblk.text = "British Championship Completed";
			PlayerPrefs.SetInt("Champquit8",1);
		}	




		// Standings are refreshed every frame for any championship, and not only on the final
		// race. The player's name in the scores differs by group: "323 Race Driver" for 1, 2 and
		// 5, and "Race Driver" for the rest.
		if (championshipnumber == 1 || championshipnumber == 2 || championshipnumber == 5) {
			ChampionshipFinishCheck ("323 Race Driver");
		}

		if (championshipnumber == 3 || championshipnumber == 4 || championshipnumber == 6 || championshipnumber == 7 || championshipnumber == 8 ) {
			ChampionshipFinishCheck ("Race Driver");
		}

	}



	// Helper functions

	void ChampionshipFinishCheck(string playerName)
	{


        // The lookup runs on each call, so a ScoreManager must exist in the scene whenever a
        // championship is active.
        scoreManager = FindObjectOfType<ScoreManager>();
        scoreManager.SavePlayerPoints();

        // Points are saved first so the key read below holds this race's total. Championships 1, 2
        // and 5 read a "HumanCar" key and the others a "playerloon" key. For example, championship
        // 3 copies "ChampionshipPoints-3-playerloon" into "ChampionshipPoints3temp".
        if(championshipnumber == 1)
		{
			Points = PlayerPrefs.GetInt ("ChampionshipPoints-1-HumanCar", 0);
			PlayerPrefs.SetInt ("ChampionshipPoints1temp",Points);
		}
		if(championshipnumber == 2)
		{
			Points = PlayerPrefs.GetInt ("ChampionshipPoints-2-HumanCar", 0);
			PlayerPrefs.SetInt ("ChampionshipPoints2temp",Points);
		}
		if(championshipnumber == 3)
		{
			Points = PlayerPrefs.GetInt ("ChampionshipPoints-3-playerloon", 0);
			PlayerPrefs.SetInt ("ChampionshipPoints3temp",Points);
		}
		if(championshipnumber == 4)
		{
			Points = PlayerPrefs.GetInt ("ChampionshipPoints-4-playerloon", 0);
			PlayerPrefs.SetInt ("ChampionshipPoints4temp",Points);
		}
		if(championshipnumber == 5)
		{
			Points = PlayerPrefs.GetInt ("ChampionshipPoints-5-HumanCar", 0);
			PlayerPrefs.SetInt ("ChampionshipPoints5temp",Points);
		}
		if(championshipnumber == 6)
		{
			Points = PlayerPrefs.GetInt ("ChampionshipPoints-6-playerloon", 0);
			PlayerPrefs.SetInt ("ChampionshipPoints6temp",Points);
		}
		if(championshipnumber == 7)
		{
			Points = PlayerPrefs.GetInt ("ChampionshipPoints-7-playerloon", 0);
			PlayerPrefs.SetInt ("ChampionshipPoints7temp",Points);
		}
		if(championshipnumber == 8)
		{
			Points = PlayerPrefs.GetInt ("ChampionshipPoints-8-playerloon", 0);
			PlayerPrefs.SetInt ("ChampionshipPoints8temp",Points);
		}

        // The standing comes from ranking players on the "kills" stat. The same lookup is repeated
        // below to store the position as "ChampPos" plus the championship number.
        var position = scoreManager.GetPlayerPosition(playerName, "kills");
		if(championshipnumber == 1)
		{
			PIC = scoreManager.GetPlayerPosition (playerName, "kills");
			PlayerPrefs.SetInt ("ChampPos1",PIC);
		}
		if(championshipnumber == 2)
		{
			PIC = scoreManager.GetPlayerPosition (playerName, "kills");
			PlayerPrefs.SetInt ("ChampPos2",PIC);
		}
		if(championshipnumber == 3)
		{
			PIC = scoreManager.GetPlayerPosition (playerName, "kills");
			PlayerPrefs.SetInt ("ChampPos3",PIC);
		}
		if(championshipnumber == 4)
		{
			PIC = scoreManager.GetPlayerPosition (playerName, "kills");
			PlayerPrefs.SetInt ("ChampPos4",PIC);
		}
		if(championshipnumber == 5)
		{
			PIC = scoreManager.GetPlayerPosition (playerName, "kills");
			PlayerPrefs.SetInt ("ChampPos5",PIC);
		}
		if(championshipnumber == 6)
		{
			PIC = scoreManager.GetPlayerPosition (playerName, "kills");
			PlayerPrefs.SetInt ("ChampPos6",PIC);
		}
		if(championshipnumber == 7)
		{
			PIC = scoreManager.GetPlayerPosition (playerName, "kills");
			PlayerPrefs.SetInt ("ChampPos7",PIC);
		}
		if(championshipnumber == 8)
		{
			PIC = scoreManager.GetPlayerPosition (playerName, "kills");
			PlayerPrefs.SetInt ("ChampPos8",PIC);
		}

        // A win flag is set only when the player ranks 1 and the counter has reached that
        // championship's final race. A leader in mid-championship just gets the log message.
        if (position == 1) {
			if (championshipnumber == 1 && racenumbernz == 6) {
				PlayerPrefs.SetInt ("Champ1", 1);
			}
			if (championshipnumber == 2 && racenumbernz == 6) {
				PlayerPrefs.SetInt ("Champ2", 1);
			}
			if (championshipnumber == 3 && racenumber == 10) {
				PlayerPrefs.SetInt ("Champ3", 1);
			}
			if (championshipnumber == 4 && racenumber == 10) {
				PlayerPrefs.SetInt ("Champ4", 1);
			}
			if (championshipnumber == 5 && racenumbernz == 12) {
				PlayerPrefs.SetInt ("Champ5", 1);
			}
			if (championshipnumber == 6 && racenumber == 10) {
				PlayerPrefs.SetInt ("Champ6", 1);
			}	
			if (championshipnumber == 7 && racenumber == 10) {
				PlayerPrefs.SetInt ("Champ7", 1);
			}	
			if (championshipnumber == 8 && racenumber == 4) {
				PlayerPrefs.SetInt ("Champ8", 1);
			}	
            Debug.LogWarning("You have won the championship");
        } else {
            Debug.LogWarning(string.Format("No win :-( ... You Finished in position {0}", position));
        }
    }

	/// <summary>
	/// A counter that hasn't reached the final race loads the championship's track. On the final
	/// race, the main-menu load and the "Penalty" reset are requested last, after any track load.
	/// </summary>
	public void NextRace(){
		if (championshipnumber == 1) {
			Application.LoadLevel ("NZrotura");
		}
		if (championshipnumber == 2) {
			Application.LoadLevel ("NZpalmerston");
		}
		if (championshipnumber == 3) {
			Application.LoadLevel ("LoonSkegness");
		}
		if (championshipnumber == 4) {
			Application.LoadLevel ("LoonMildenhall");
		}	

		// Championship 5 alternates between two tracks by race number: 3 gives "NZrotura" and 4
		// gives "NZpalmerston". Race 12 matches neither list, so only the main-menu block applies.
		if (championshipnumber == 5) {
			if (racenumbernz == 1 || racenumbernz == 3 || racenumbernz == 5 || racenumbernz == 7 || racenumbernz == 9 || racenumbernz == 11) {
				Application.LoadLevel ("NZrotura");
			}	
		}	
		if (championshipnumber == 5) {
			if (racenumbernz == 2 || racenumbernz == 4 || racenumbernz == 6 || racenumbernz == 8 || racenumbernz == 10) {
				Application.LoadLevel ("NZpalmerston");
			}	
		}
		// Championship 6 alternates in the same way, with odd races on "LoonSkegness" and even
		// races up to 8 on "LoonMildenhall". Race 10 falls through to the main-menu block.
		if (championshipnumber == 6) {
			if (racenumber == 1 || racenumber == 3 || racenumber == 5 || racenumber == 7 || racenumber == 9) {
				Application.LoadLevel ("LoonSkegness");
			}	
		}	
		if (championshipnumber == 6) {
			if (racenumber == 2 || racenumber == 4 || racenumber == 6 || racenumber == 8) {
				Application.LoadLevel ("LoonMildenhall");
			}	
		}
		if (championshipnumber == 7) {
				Application.LoadLevel ("LoonLynn");
		}

		// Championship 8 reloads the scene that is already loaded instead of naming a track.
		if (championshipnumber == 8) {
			Application.LoadLevel (Application.loadedLevel);
		}
	
		// On completion the "Penalty" key is cleared before going to the main menu.
		if (championshipnumber == 1 && racenumbernz == 6) {
			PlayerPrefs.SetInt ("Penalty", 0);
			Application.LoadLevel ("NZvsLoonsMainMenu");
		}
		if (championshipnumber == 2 && racenumbernz == 6) {
			PlayerPrefs.SetInt ("Penalty", 0);
			Application.LoadLevel ("NZvsLoonsMainMenu");
        }
        if (championshipnumber == 3 && racenumber == 10) {
			PlayerPrefs.SetInt ("Penalty", 0);
			Application.LoadLevel ("NZvsLoonsMainMenu");
        }
        if (championshipnumber == 4 && racenumber == 10) {
			PlayerPrefs.SetInt ("Penalty", 0);
			Application.LoadLevel ("NZvsLoonsMainMenu");
        }
        if (championshipnumber == 5 && racenumbernz == 12) {
			PlayerPrefs.SetInt ("Penalty", 0);
			Application.LoadLevel ("NZvsLoonsMainMenu");
        }
        if (championshipnumber == 6 && racenumber == 10) {
			PlayerPrefs.SetInt ("Penalty", 0);
			Application.LoadLevel ("NZvsLoonsMainMenu");
        }	
        if (championshipnumber == 7 && racenumber == 10) {
			PlayerPrefs.SetInt ("Penalty", 0);
			Application.LoadLevel ("NZvsLoonsMainMenu");
        }	
        if (championshipnumber == 8 && racenumber == 4) {
			PlayerPrefs.SetInt ("Penalty", 0);
			Application.LoadLevel ("NZvsLoonsMainMenu");
        }	
    }	
}
