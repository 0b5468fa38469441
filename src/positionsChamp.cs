/*
 * Ranks one player car against fifteen AI cars at a trigger and turns finishing order into
 * championship points. Start loads the stored totals, the bleep setting and this track's race
 * counter, and must run before any crossing because the points written later add to those loaded
 * totals. Every frame, Update copies each car's lap from its lap counter component into the
 * carNlap fields. OnTriggerEnter works only from those copies: a player crossing ranks the player
 * by sorting all sixteen cars on lap, an AI car on a higher lap than the player plays a bleep, and
 * any car crossing on totallaps is scored, saved to PlayerPrefs and flagged finished. Once the
 * player reaches totallaps, Update starts endofrace to show the final place and the race count.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using System.Linq;
using UnityEngine.UI;

public class positionsChamp : MonoBehaviour {

	/// <summary>
	/// Shows the player's place after each ranking; resetback and endofrace switch it on and off.
	/// </summary>
	public Text p1position;
	/// <summary>
	/// Receives the final place when endofrace runs; its text is set, but nothing here hides it.
	/// </summary>
	public Text p1positioneor;
	public Text raceovermessage;

	/// <summary>
	/// Lap copies refreshed every Update; the trigger reads these copies rather than the
	/// components, so it sees the values from the last Update.
	/// </summary>
	public float car1lap;
	public float car2lap;
	public float car3lap;
	public float car4lap;
	public float car5lap;
	public float car6lap;
	public float car7lap;
	public float car8lap;
	public float car9lap;
	public float car10lap;
	public float car11lap;
	public float car12lap;
	public float car13lap;
	public float car14lap;
	public float car15lap;
	public float playerlap;

	/// <summary>
	/// Lap count at which a car counts as finished, compared with ==, so only an exact match
	/// triggers the finish logic.
	/// </summary>
	public float totallaps;
	/// <summary>
	/// Lowest AI lap at which a car on a higher lap than the player sets off the bleep.
	/// </summary>
	public float togo3;

	public float positioncheck;
	public float reset;
	public string enth;
	/// <summary>
	/// Player's last computed place, 1 being the lead; resetback sets it back to 0 in mid-race, but
	/// keeps it once racefinished is set so endofrace can show it.
	/// </summary>
	public float positionP1;

	private LapCounter LapCounter;
	private LapCounterAI LapCounterAI;

	public GameObject car1;
	public GameObject car2;
	public GameObject car3;
	public GameObject car4;
	public GameObject car5;
	public GameObject car6;
	public GameObject car7;
	public GameObject car8;
	public GameObject car9;
	public GameObject car10;
	public GameObject car11;
	public GameObject car12;
	public GameObject car13;
	public GameObject car14;
	public GameObject car15;
    public GameObject player;

    /// <summary>
    /// Set when the player crosses on totallaps; after that, player crossings no longer recompute
    /// the place.
    /// </summary>
    public bool racefinished;
    public AudioSource playbleep;
    public bool bleeper;
    public float bleepernumber;

	/// <summary>
	/// This race's points, 17 minus the order in which the car finished.
	/// </summary>
	public float car1score;
	public float car2score;
	public float car3score;
	public float car4score;
	public float car5score;
	public float car6score;
	public float car7score;
	public float car8score;
	public float car9score;
	public float car10score;
	public float car11score;
	public float car12score;
	public float car13score;
	public float car14score;
	public float car15score;
	public float playerscore;

	/// <summary>
	/// Totals loaded once in Start; scoring writes loaded total plus race points to PlayerPrefs and
	/// does not update these fields.
	/// </summary>
	public float car1championshipscore;
	public float car2championshipscore;
	public float car3championshipscore;
	public float car4championshipscore;
	public float car5championshipscore;
	public float car6championshipscore;
	public float car7championshipscore;
	public float car8championshipscore;
	public float car9championshipscore;
	public float car10championshipscore;
	public float car11championshipscore;
	public float car12championshipscore;
	public float car13championshipscore;
	public float car14championshipscore;
	public float car15championshipscore;
	public float playerchampionshipscore;

	/// <summary>
	/// Each flag lets its car take exactly one finishing slot, however often it crosses afterwards.
	/// </summary>
	public bool car1finished;
	public bool car2finished;
	public bool car3finished;
	public bool car4finished;
	public bool car5finished;
	public bool car6finished;
	public bool car7finished;
	public bool car8finished;
	public bool car9finished;
	public bool car10finished;
	public bool car11finished;
	public bool car12finished;
	public bool car13finished;
	public bool car14finished;
	public bool car15finished;
	public bool playerfinished;
	/// <summary>
	/// Mirrors positionP1 == 1, recomputed every Update.
	/// </summary>
	public bool first;
	public bool racestarted;

	/// <summary>
	/// Championship race count for the current track, read and incremented in Start.
	/// </summary>
	public int racenumber;
	public int numberofchampionshipraces;
	public Text championshipracetotal;
	public Text championshipraces;
	public int stopcheat;
	/// <summary>
	/// Select which stored race counter Start increments; with both set, both counters advance and
	/// racenumber keeps the loon value.
	/// </summary>
	public bool nz;
	public bool loon;
	public bool championship;


	void Start () {

		// 0 when nothing has been stored yet.
		numberofchampionshipraces = PlayerPrefs.GetInt("championshipracetotal", 0);
		championshipracetotal.text = numberofchampionshipraces.ToString("F0");
			
		// Entering a championship race counts it straight away and saves the new count before the
		// race is run.
		if(nz && championship)
		{
			racenumber = PlayerPrefs.GetInt("racenumbernz", 0);
			racenumber++;
			PlayerPrefs.SetInt("racenumbernz", racenumber);
		}

		if(loon && championship)
		{
			racenumber = PlayerPrefs.GetInt("racenumberloon", 0);
			racenumber++;
			PlayerPrefs.SetInt("racenumberloon", racenumber);
		}

		// Totals from earlier races, 0 for any car whose key was never written.
		car1championshipscore = PlayerPrefs.GetFloat ("Car1champscoreKey", 0);
		car2championshipscore = PlayerPrefs.GetFloat ("Car2champscoreKey", 0);
		car3championshipscore = PlayerPrefs.GetFloat ("Car3champscoreKey", 0);
		car4championshipscore = PlayerPrefs.GetFloat ("Car4champscoreKey", 0);
		car5championshipscore = PlayerPrefs.GetFloat ("Car5champscoreKey", 0);
		car6championshipscore = PlayerPrefs.GetFloat ("Car6champscoreKey", 0);
		car7championshipscore = PlayerPrefs.GetFloat ("Car7champscoreKey", 0);
		car8championshipscore = PlayerPrefs.GetFloat ("Car8champscoreKey", 0);
		car9championshipscore = PlayerPrefs.GetFloat ("Car9champscoreKey", 0);
		car10championshipscore = PlayerPrefs.GetFloat ("Car10champscoreKey", 0);
		car11championshipscore = PlayerPrefs.GetFloat ("Car11champscoreKey", 0);
		car12championshipscore = PlayerPrefs.GetFloat ("Car12champscoreKey", 0);
		car13championshipscore = PlayerPrefs.GetFloat ("Car13champscoreKey", 0);
		car14championshipscore = PlayerPrefs.GetFloat ("Car14champscoreKey", 0);
		car15championshipscore = PlayerPrefs.GetFloat ("Car15champscoreKey", 0);
		playerchampionshipscore = PlayerPrefs.GetFloat ("PlayerchampscoreKey", 0);

		// 2 is the default when no "bleeper" setting is stored, so the bleep is on unless the
		// setting holds 1; any other stored value leaves bleeper as set in the Inspector.
		bleepernumber = 2;
		bleepernumber = PlayerPrefs.GetFloat ("bleeper", bleepernumber);
		if(bleepernumber == 2)
		{
			bleeper = true;
		}
		if(bleepernumber == 1)
		{
			bleeper = false;
		}
	}

	/// <summary>
	/// Shows the place text for four seconds. Each crossing starts its own copy, so a copy from an
	/// earlier crossing can hide the text less than four seconds after a later crossing showed it.
	/// </summary>
	IEnumerator resetback()
	{
		p1position.enabled = true;
		yield return new WaitForSeconds(4);
		p1position.enabled = false;
		// Clearing positionP1 only in mid-race keeps the final place for endofrace; the cleared
		// value also turns first to false on the next Update.
		if(racefinished == false)
		{
			positionP1 = 0;
		}
	}

	/// <summary>
	/// Shows the final place for twenty seconds, then hides it and writes the race count into
	/// championshipraces.
	/// </summary>
	IEnumerator endofrace()
	{
		p1position.enabled = true;
		// Appending "" turns the float place into text, so a place of 3 shows as "3".
		p1positioneor.text = positionP1 + "";
		yield return new  WaitForSeconds(20);
		p1position.enabled =false;
		championshipraces.text = racenumber.ToString("F0");
	}

	public void Update()
	{
		if(positionP1 == 1)
		{
			first = true;
		}
		else
		{
			first = false;
		}

		// This test uses the playerlap copied on the previous frame, because the refresh comes
		// below. A new endofrace starts on every frame where the values match.
		if(playerlap == totallaps)
		{
			StartCoroutine (endofrace());
		}

		// GetComponent runs each frame. Every AI car object needs a LapCounterAI and the player a
		// LapCounter, or reading .lap throws.
		car1lap = car1.GetComponent<LapCounterAI>().lap;
		car2lap = car2.GetComponent<LapCounterAI>().lap;
		car3lap = car3.GetComponent<LapCounterAI>().lap;
		car4lap = car4.GetComponent<LapCounterAI>().lap;
		car5lap = car5.GetComponent<LapCounterAI>().lap;
		car6lap = car6.GetComponent<LapCounterAI>().lap;
		car7lap = car7.GetComponent<LapCounterAI>().lap;
		car8lap = car8.GetComponent<LapCounterAI>().lap;
		car9lap = car9.GetComponent<LapCounterAI>().lap;
		car10lap = car10.GetComponent<LapCounterAI>().lap;
		car11lap = car11.GetComponent<LapCounterAI>().lap;
		car12lap = car12.GetComponent<LapCounterAI>().lap;
		car13lap = car13.GetComponent<LapCounterAI>().lap;
		car14lap = car14.GetComponent<LapCounterAI>().lap;
		car15lap = car15.GetComponent<LapCounterAI>().lap;
		playerlap = player.GetComponent<LapCounter>().lap;

	}

	/// <summary>
	/// Every block below tests the entering collider separately, so one entry can run several
	/// blocks. On the player's finishing crossing, ranking still runs because racefinished is only
	/// set further down in the same call.
	/// </summary>
	void OnTriggerEnter(Collider collider)
	{
		// Crossings are ignored while the player's lap count is still 0.
		if(collider.tag == "Player" && playerlap > 0 && racefinished == false)
		{
			// The player is added first. OrderBy keeps equal keys in insertion order, so a player
			// level on laps with other cars is placed behind all of them.
			List<CarInfo> CarInfos = new List<CarInfo>();
			CarInfos.Add(new CarInfo(playerlap, player));
			CarInfos.Add(new CarInfo(car1lap, car1));
			CarInfos.Add(new CarInfo(car2lap, car2));
			CarInfos.Add(new CarInfo(car3lap, car3));
			CarInfos.Add(new CarInfo(car4lap, car4));
			CarInfos.Add(new CarInfo(car5lap, car5));
			CarInfos.Add(new CarInfo(car6lap, car6));
			CarInfos.Add(new CarInfo(car7lap, car7));
			CarInfos.Add(new CarInfo(car8lap, car8));
			CarInfos.Add(new CarInfo(car9lap, car9));
			CarInfos.Add(new CarInfo(car10lap, car10));
			CarInfos.Add(new CarInfo(car11lap, car11));
			CarInfos.Add(new CarInfo(car12lap, car12));
			CarInfos.Add(new CarInfo(car13lap, car13));
			CarInfos.Add(new CarInfo(car14lap, car14));
			CarInfos.Add(new CarInfo(car15lap, car15));

			// Ascending by lap, so the car on the most laps ends up last in the list.
			CarInfos = CarInfos.OrderBy(x => x.lap).ToList();

			// Counting down from 16 while walking up from the slowest entry gives place = 16 minus
			// the player's index. For example, with three cars on higher laps, the player sits at
			// index 12 and gets place 4; alone on the top lap, it sits at index 15 and gets place
			// 1.
			positionP1 = CarInfos.Count;
			foreach (var CarInfo in CarInfos)
			{
				if (CarInfo.Car == player)
				{
					p1position.text = positionP1 + "";
					StartCoroutine (resetback());
					break;
				}
			// The decrement comes after the player check, so the player's own entry never lowers
			// its place.
			positionP1--;

			}
		}

		// Each of these fifteen blocks is the same test for a different car: bleep when that AI
		// car crosses on a higher lap than the player, at or past lap togo3, with the bleep
		// enabled.
		if(collider.gameObject == car1 && car1lap > playerlap && car1lap >= togo3 && bleeper == true)
		{
			playbleep.Play();
		}
		if(collider.gameObject == car2 && car2lap > playerlap && car2lap >= togo3 && bleeper == true)
		{
			playbleep.Play();
		}
		if(collider.gameObject == car3 && car3lap > playerlap && car3lap >= togo3 && bleeper == true)
		{
			playbleep.Play();
		}
		if(collider.gameObject == car4 && car4lap > playerlap && car4lap >= togo3 && bleeper == true)
		{
			playbleep.Play();
		}
		if(collider.gameObject == car5 && car5lap > playerlap && car5lap >= togo3 && bleeper == true)
		{
			playbleep.Play();
		}
		if(collider.gameObject == car6 && car6lap > playerlap && car6lap >= togo3 && bleeper == true)
		{
			playbleep.Play();
		}
		if(collider.gameObject == car7 && car7lap > playerlap && car7lap >= togo3 && bleeper == true)
		{
			playbleep.Play();
		}
		if(collider.gameObject == car8 && car8lap > playerlap && car8lap >= togo3 && bleeper == true)
		{
			playbleep.Play();
		}
		if(collider.gameObject == car9 && car9lap > playerlap && car9lap >= togo3 && bleeper == true)
		{
			playbleep.Play();
		}
		if(collider.gameObject == car10 && car10lap > playerlap && car10lap >= togo3 && bleeper == true)
		{
			playbleep.Play();
		}
		if(collider.gameObject == car11 && car11lap > playerlap && car11lap >= togo3 && bleeper == true)
		{
			playbleep.Play();
		}
		if(collider.gameObject == car12 && car12lap > playerlap && car12lap >= togo3 && bleeper == true)
		{
			playbleep.Play();
		}
		if(collider.gameObject == car13 && car13lap > playerlap && car13lap >= togo3 && bleeper == true)
		{
			playbleep.Play();
		}
		if(collider.gameObject == car14 && car14lap > playerlap && car14lap >= togo3 && bleeper == true)
		{
			playbleep.Play();
		}
		if(collider.gameObject == car15 && car15lap > playerlap && car15lap >= togo3 && bleeper == true)
		{
			playbleep.Play();
		}

		// The player's finish is judged by lap equality on the copied playerlap.
		if(collider.gameObject == player && playerlap == totallaps)
		{
			racefinished = true;
			// playerfinished stops a second crossing from counting or writing the score again.
			if(playerfinished == false)
			{
				positioncheck++;
				// positioncheck counts the cars that have finished this race, so the first
				// finisher scores 17 - 1 = 16 and the sixteenth scores 1.
				playerscore = 17 - positioncheck;
				PlayerPrefs.SetFloat ("PlayerchampscoreKey", playerscore + playerchampionshipscore);
				playerfinished = true;
			}
		}
		// Each AI car takes the next finishing slot the first time it crosses on totallaps, in the
		// order its crossings reach this trigger. A car that never finishes keeps its old stored
		// total.
		if(collider.gameObject == car1 && car1lap == totallaps)
		{
			if(car1finished == false)
			{
				positioncheck++;
				car1score = 17 - positioncheck;
				PlayerPrefs.SetFloat ("Car1champscoreKey", car1score  + car1championshipscore);
				car1finished = true;
			}
		}
		if(collider.gameObject == car2 && car2lap == totallaps)
		{
			if(car2finished == false)
			{
				positioncheck++;
				car2score = 17 - positioncheck;
				PlayerPrefs.SetFloat ("Car2champscoreKey", car2score  + car2championshipscore);
				car2finished = true;
			}
		}
		if(collider.gameObject == car3 && car3lap == totallaps)
		{
			if(car3finished == false)
			{
				positioncheck++;
				car3score = 17 - positioncheck;
				PlayerPrefs.SetFloat ("Car3champscoreKey", car3score + car3championshipscore);
				car3finished = true;
			}
		}
		if(collider.gameObject == car4 && car4lap == totallaps)
		{
			if(car4finished == false)
			{
				positioncheck++;
				car4score = 17 - positioncheck;
				PlayerPrefs.SetFloat ("Car4champscoreKey", car4score + car4championshipscore);
				car4finished = true;
			}
		}
		if(collider.gameObject == car5 && car5lap == totallaps)
		{
			if(car5finished == false)
			{
				positioncheck++;
				car5score = 17 - positioncheck;
				PlayerPrefs.SetFloat ("Car5champscoreKey", car5score + car5championshipscore);
				car5finished = true;
			}
		}
		if(collider.gameObject == car6 && car6lap == totallaps)
		{
			if(car6finished == false)
			{
				positioncheck++;
				car6score = 17 - positioncheck;
				PlayerPrefs.SetFloat ("Car6champscoreKey", car6score + car6championshipscore);
				car6finished = true;
			}
		}
		if(collider.gameObject == car7 && car7lap == totallaps)
		{
			if(car7finished == false)
			{
				positioncheck++;
				car7score = 17 - positioncheck;
				PlayerPrefs.SetFloat ("Car7champscoreKey", car7score + car7championshipscore);
				car7finished = true;
			}
		}
		if(collider.gameObject == car8 && car8lap == totallaps)
		{
			if(car8finished == false)
			{
				positioncheck++;
				car8score = 17 - positioncheck;
				PlayerPrefs.SetFloat ("Car8champscoreKey", car8score + car8championshipscore);
				car8finished = true;
			}
		}
		if(collider.gameObject == car9 && car9lap == totallaps)
		{
			if(car9finished == false)
			{
				positioncheck++;
				car9score = 17 - positioncheck;
				PlayerPrefs.SetFloat ("Car9champscoreKey", car9score + car9championshipscore);
				car9finished = true;
			}
		}
		if(collider.gameObject == car10 && car10lap == totallaps)
		{
			if(car10finished == false)
			{
				positioncheck++;
				car10score = 17 - positioncheck;
				PlayerPrefs.SetFloat ("Car10champscoreKey", car10score + car10championshipscore);
				car10finished = true;
			}
		}
		if(collider.gameObject == car11 && car11lap == totallaps)
		{
			if(car11finished == false)
			{
				positioncheck++;
				car11score = 17 - positioncheck;
				PlayerPrefs.SetFloat ("Car11champscoreKey", car11score + car11championshipscore);
				car11finished = true;
			}
		}
		if(collider.gameObject == car12 && car12lap == totallaps)
		{
			if(car12finished == false)
			{
				positioncheck++;
				car12score = 17 - positioncheck;
				PlayerPrefs.SetFloat ("Car12champscoreKey", car12score + car12championshipscore);
				car12finished = true;
			}
		}
		if(collider.gameObject == car13 && car13lap == totallaps)
		{
			if(car13finished == false)
			{
				positioncheck++;
				car13score = 17 - positioncheck;
				PlayerPrefs.SetFloat ("Car13champscoreKey", car13score + car13championshipscore);
				car13finished = true;
			}
		}
		if(collider.gameObject == car14 && car14lap == totallaps)
		{
			if(car14finished == false)
			{
				positioncheck++;
				car14score = 17 - positioncheck;
				PlayerPrefs.SetFloat ("Car14champscoreKey", car14score + car14championshipscore);
				car14finished = true;
			}
		}
		if(collider.gameObject == car15 && car15lap == totallaps)
		{
			if(car15finished == false)
			{
				positioncheck++;
				car15score = 17 - positioncheck;
				PlayerPrefs.SetFloat ("Car15champscoreKey", car15score + car15championshipscore);
				car15finished = true;
			}
		}


		// Finished flags on the controllers are set on every crossing on totallaps, not just the
		// first. This needs a CarControllerFoneshale on the player and an
		// AiCarControllerFone3shale on each AI car.
		if(collider.gameObject == player && playerlap == totallaps)
		{
			player.GetComponent<CarControllerFoneshale> ().finished = true;
		}
		if(collider.gameObject == car1 && car1lap == totallaps)
		{
			car1.GetComponent<AiCarControllerFone3shale> ().finished = true;
		}
		if(collider.gameObject == car2 && car2lap == totallaps)
		{
			car2.GetComponent<AiCarControllerFone3shale> ().finished = true;
		}
		if(collider.gameObject == car3 && car3lap == totallaps)
		{
			car3.GetComponent<AiCarControllerFone3shale> ().finished = true;
		}
		if(collider.gameObject == car4 && car4lap == totallaps)
		{
			car4.GetComponent<AiCarControllerFone3shale> ().finished = true;
		}

		if(collider.gameObject == car5 && car5lap == totallaps)
		{
			car5.GetComponent<AiCarControllerFone3shale> ().finished = true;
		}

		if(collider.gameObject == car6 && car6lap == totallaps)
		{
			car6.GetComponent<AiCarControllerFone3shale> ().finished = true;
		}

		if(collider.gameObject == car7 && car7lap == totallaps)
		{
			car7.GetComponent<AiCarControllerFone3shale> ().finished = true;
		}

		if(collider.gameObject == car8 && car8lap == totallaps)
		{
			car8.GetComponent<AiCarControllerFone3shale> ().finished = true;
		}

		if(collider.gameObject == car9 && car9lap == totallaps)
		{
			car9.GetComponent<AiCarControllerFone3shale> ().finished = true;
		}


		if(collider.gameObject == car10 && car10lap == totallaps)
		{
			car10.GetComponent<AiCarControllerFone3shale> ().finished = true;
		}

		if(collider.gameObject == car11 && car11lap == totallaps)
		{
			car11.GetComponent<AiCarControllerFone3shale> ().finished = true;
		}


		if(collider.gameObject == car12 && car12lap == totallaps)
		{
			car12.GetComponent<AiCarControllerFone3shale> ().finished = true;
		}

		if(collider.gameObject == car13 && car13lap == totallaps)
		{
			car13.GetComponent<AiCarControllerFone3shale> ().finished = true;
		}


		if(collider.gameObject == car14 && car14lap == totallaps)
		{
			car14.GetComponent<AiCarControllerFone3shale> ().finished = true;
		}



		if(collider.gameObject == car15 && car15lap == totallaps)
		{
			car15.GetComponent<AiCarControllerFone3shale> ().finished = true;
		}







	}

	/// <summary>
	/// Pairs a lap snapshot with its car, so the sort can reorder laps and the loop can still find
	/// the player by reference.
	/// </summary>
	public class CarInfo
	{
		public float lap;
		public GameObject Car;

		public CarInfo(float _lap, GameObject _Car)
		{
			lap = _lap;
			Car = _Car;
		}
	}


}
