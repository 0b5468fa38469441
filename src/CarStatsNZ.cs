/*
 * Reads saved career values from PlayerPrefs in Start: the championship number, the level, the
 * stored position for championships 1 to 6, and the NZ score and race count; it then works out the
 * average score per race when the level-derived value is below 4.
 */
using UnityEngine;

public class CarStatsNZ : MonoBehaviour {

	public int racesstartedcareer;
	public float averagescore;
	public float playerchampionshipscore;
	public float level;
	public float adaptivenumber;
	public int champposition;
	public int championshipnumber;
	// Use this for initialization
	void Start () {
		championshipnumber = PlayerPrefs.GetInt ("championshipnumber", 0);
		// The level is read as a float, falling back to an int stored under the same key, then to
		// 0.
		level = PlayerPrefs.GetFloat ("level", PlayerPrefs.GetInt ("level", 0));
		if (championshipnumber == 1) {
			// A missing position key gives 7; for championship numbers outside 1 to 6,
			// champposition keeps its existing value.
			champposition = PlayerPrefs.GetInt ("ChampPos1", 7);
		}
		if (championshipnumber == 2) {
			champposition = PlayerPrefs.GetInt ("ChampPos2", 7);
		}
		if (championshipnumber == 3) {
			champposition = PlayerPrefs.GetInt ("ChampPos3", 7);
		}
		if (championshipnumber == 4) {
			champposition = PlayerPrefs.GetInt ("ChampPos4", 7);
		}
		if (championshipnumber == 5) {
			champposition = PlayerPrefs.GetInt ("ChampPos5", 7);
		}
		if (championshipnumber == 6) {
			champposition = PlayerPrefs.GetInt ("ChampPos6", 7);
		}
		adaptivenumber = PlayerPrefs.GetFloat ("level", PlayerPrefs.GetInt ("level", 3));

		playerchampionshipscore = PlayerPrefs.GetFloat ("totalnzscore", 0);
		racesstartedcareer = PlayerPrefs.GetInt ("racenumbernzcareer", 0);

		if (adaptivenumber < 4) {
			// With no races started the average is 0 rather than a division by zero; 45 points
			// over 9 races gives 5.
			averagescore = racesstartedcareer > 0 ? playerchampionshipscore / racesstartedcareer : 0;

			if (champposition < 6) {
			}
			if (champposition > 5 && champposition < 10) {
			}
			if (champposition > 9) {
			}
			level = PlayerPrefs.GetFloat("level", PlayerPrefs.GetInt("level", 0));


		}

	}
	

}
