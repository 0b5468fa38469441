/*
 * Tracks race order and championship points: a trigger collider appends each player or AI car that
 * enters it to a list for that car's floored lap, so list order is arrival order on that lap. The
 * shown position, the second-place bleep and each finisher's points are all read from those lists.
 * Awake can zero the stored points of the current championship, and Start then loads them into
 * scoresDictionary and allocates the lap lists, which OnTriggerEnter relies on. A car finishing in
 * place N earns 17 - N points, saved to PlayerPrefs under a key made from the championship number
 * and the car name.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

using System.Collections.Generic;
using System.Linq;

public class positions1 : MonoBehaviour {

	public Text p1position;
	public Text p1positioneor;
	public Text raceovermessage;
	public float playerlap;
	public float totallaps;
	public float togo3;
	/// <summary>
	/// Raised once per car reaching totallaps, so at the player's finish it equals the player's
	/// finishing place.
	/// </summary>
	public float changeposition = 0.0f;
	public bool bangers = true;
	public float reset;
	public float positionP1;
	LapCounter LapCounter;
	LapCounterAI LapCounterAI;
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
	public bool racefinished;
	public bool won;
	public AudioSource playbleep;
	public AudioSource playbleep2nd;
	public bool bleeper;
	public GameObject careermessage;
	public bool letdadwin;
	public bool rebels;
	public bool loons;
	public bool nz;
	public bool first;
	string championshipPointsBase;
	public bool wrecked;
	public bool clearChampionshipPoints;
	public int newchamp;
	public int totalpointsl;
	public int currentpointsl;
	public int championshipnumber;

	/// <summary>
	/// Keyed by car GameObject name and holding the points stored when Start ran; two cars sharing
	/// a name would make Start's Add throw.
	/// </summary>
	public Dictionary<string, int> scoresDictionary = new Dictionary<string, int>();
	/// <summary>
	/// Cars already scored, so entering the trigger again on the final lap cannot award points
	/// twice.
	/// </summary>
	public List<GameObject> carHasFinished = new List<GameObject>();

	/// <summary>
	/// Indexed by floored lap number; laps of 50 or more would fall outside the array.
	/// </summary>
	List<GameObject>[] positionList = new List<GameObject>[50];

	public float totalloonpoints;
	public float totalnzpoints;

	public float level;

	public int loonwin;
	public int nzwin;
	public int testab;

	public bool added = true;
	public bool addwin = true;

	void Awake(){
		loonwin = PlayerPrefs.GetInt("loonwin", 0);
		nzwin = PlayerPrefs.GetInt("nzwin", 0);

		newchamp = PlayerPrefs.GetInt("startnew", 0);
		totalloonpoints = PlayerPrefs.GetFloat ("totalloonscore", 0);
		totalnzpoints = PlayerPrefs.GetFloat ("totalnzscore", 0);
		
		// A stored "startnew" of 1 clears the points here in Awake, before Start reads them into
		// scoresDictionary.
		if (newchamp == 1) {
			clearChampionshipPoints = true;
		} else {
			clearChampionshipPoints = false;
		}
	
		if (clearChampionshipPoints) {
		
			// 1. Reset player score
			string playerCarName = GameObject.FindGameObjectWithTag ("Player").name;
			// With championship 2 and a car named Car, the key is "ChampionshipPoints-2-Car".
			championshipPointsBase = "ChampionshipPoints-" + PlayerPrefs.GetInt ("championshipnumber") + "-";
			PlayerPrefs.SetInt (championshipPointsBase + playerCarName, 0);

			// 2. Reset AI scores
			foreach (var car in GameObject.FindGameObjectsWithTag ("AICar").OrderBy(g => g.transform.GetSiblingIndex())) {
				PlayerPrefs.SetInt (championshipPointsBase + car.name, 0);
			}
		
		}
	}

	// Use this for initialization
	void Start () {
		// Reads a float first and falls back to an int stored under the same key, then to 0.
		level = PlayerPrefs.GetFloat ("level", PlayerPrefs.GetInt ("level", 0));
		
		championshipnumber = PlayerPrefs.GetInt ("championshipnumber", 0);
		string playerCarName = GameObject.FindGameObjectWithTag ("Player").name;
		championshipPointsBase = "ChampionshipPoints-" + PlayerPrefs.GetInt ("championshipnumber") + "-";
		
		scoresDictionary.Add(playerCarName, PlayerPrefs.GetInt (championshipPointsBase + playerCarName, 0));
		
		foreach (var car in GameObject.FindGameObjectsWithTag ("AICar").OrderBy(g => g.transform.GetSiblingIndex())) {
			scoresDictionary.Add(car.name, PlayerPrefs.GetInt (championshipPointsBase + car.name, 0));
		}

		// A missing key returns the 2.0 default, so the lap bleep stays on unless another value
		// was saved.
		if (PlayerPrefs.GetFloat ("bleeper", 2.0f) == 2.0f) {
			bleeper = true;
		} else {
			bleeper = false;
		}

		// The lists must exist before any car enters the trigger, or the Add in OnTriggerEnter
		// fails.
		for (int i = 0; i < positionList.Length; i++) {
			positionList[i] = new List<GameObject>();
		}
	}

	/// <summary>
	/// Shows the position for four seconds; positionP1 is zeroed afterwards only while the race is
	/// still running.
	/// </summary>
	IEnumerator resetback() {
		p1position.enabled = true;
	
		yield return new WaitForSeconds(4f);
		p1position.enabled = false;
		if (!racefinished) {
		positionP1 = 0.0f;
		}
		
	}

	IEnumerator endofrace() {
		p1position.enabled = true;
		raceovermessage.text = "Race Over";

		yield return new WaitForSeconds(20f);
		p1position.enabled = false;
	}

	IEnumerator message() {
		
		yield return new WaitForSeconds(1.0f);
		careermessage.SetActive (true);
	}

	public void Update(){
		if (loons) {
			wrecked = player.GetComponent<CarController> ().wrecked;
		}

		if (nz) {
			wrecked = player.GetComponent<CarControllerFoneshale> ().wrecked;
		}
		// A wreck moves the finish three laps ahead: wrecked on lap 5 gives totallaps 8. It is
		// recomputed every frame while wrecked stays true and stops changing once the lap reaches
		// 13, so totallaps stays below 16.
		if (wrecked) {
			playerlap = player.GetComponent<LapCounter>().lap;
			if (playerlap < 13) {
				totallaps = playerlap + 3;
			}
		}

		Debug.Log("Race Finished: " + racefinished);
	}

	void OnTriggerEnter(Collider collider) {

		//Also treat the player car
		if (collider.tag == "Player" || collider.tag == "AICar") {
			int carLap = 0;
			if (collider.tag == "Player") {
				carLap = Mathf.FloorToInt(collider.gameObject.GetComponent<LapCounter>().lap);
			}
			if (collider.tag == "AICar") {
				carLap = Mathf.FloorToInt(collider.gameObject.GetComponent<LapCounterAI>().lap);
			}
			// Appended behind every car already recorded for this lap, so its index plus one is
			// its place on that lap.
			positionList[carLap].Add(collider.gameObject);
		}


		if (collider.CompareTag("AICar")) {
			float currentlap = collider.gameObject.GetComponent<LapCounterAI>().lap;
			int currentlapInt = Mathf.FloorToInt(currentlap);

			// Exact float comparison, so points and the finished flag only come when the lap
			// equals totallaps.
			if (currentlap == totallaps) {
				++changeposition;			
				updatePointsForThisCar(collider.gameObject, currentlap);
				if (rebels) {
					collider.gameObject.GetComponent<AiCarControllerRebeltarmac>().finished = true;
				}
				if (loons) {
					collider.gameObject.GetComponent<AiCarControllerBangertest>().finished = true;
				}
				if (nz) {
					collider.gameObject.GetComponent<AiCarControllerFone3shale>().finished = true;
				}
			}

			//Check if the player is first:
			if (isThePlayerWinning(currentlapInt)) {
				// Index 1 exists here, because the player sits at index 0 and this car has just
				// been appended.
				if (isCarInPosition(collider.gameObject, currentlapInt, 2)) {
					playbleep2nd.Play();
				}
			}
				
			// Only an AI car that is laps ahead of the player triggers the bleep or marks the race
			// as lost.
			if (currentlap > playerlap) {
				
				if (currentlap >= togo3) {
					if (bleeper) {
						playbleep.Play();
					}
				}
				if (currentlap == totallaps) {
					// The floored AI lap must exceed the player's lap, so an AI finishing on the
					// same whole lap as the player does not set won.
					if (currentlapInt > playerlap) {
						won = true;
					}
				} 
			} 
		}

		if (collider.CompareTag("Player")) {
			float plyerlap = player.GetComponent<LapCounter>().lap;
			int plyerlapInt = Mathf.FloorToInt(plyerlap);
			playerlap = plyerlap;
			// The player has just been added, so this shows its arrival order on this lap, e.g.
			// the third car to arrive shows "3".
			p1position.text = whatPositionIsThePlayer(plyerlapInt) + string.Empty;
			StartCoroutine(resetback());

			if (playerlap == totallaps) {
				racefinished = true;
				// changeposition starts at 0 and is raised by every finisher, AI or player, so
				// after the player's increment it is the player's place. First gives 17 - 1 = 16
				// series points, as updatePointsForThisCar does.
				++changeposition;
				if (racefinished) {
					first = isThePlayerWinning(Mathf.FloorToInt(totallaps));
					p1positioneor.text = whatPositionIsThePlayer(plyerlapInt) + string.Empty;
				}
				if (loons && championshipnumber > 0) {
					PlayerPrefs.SetFloat("NewPoints", 17 - changeposition);
					PlayerPrefs.SetFloat("totalloonscore",totalloonpoints + 17 - changeposition);
					if (level > 2f && addwin) { 
						if (loons) { 
							// A win is counted only when changeposition is 1 at this moment, i.e.
							// no car finished before the player.
							if (changeposition == 1f) {
								loonwin++;
								PlayerPrefs.SetInt("loonwin", loonwin); 
								addwin = false;
							}
						}
					}
				}
				
				if (nz && championshipnumber > 0) {
					PlayerPrefs.SetFloat("nzNewPoints", 17 - changeposition);
					PlayerPrefs.SetFloat("totalnzscore",totalnzpoints + 17 - changeposition);
					if (level > 2f && addwin) { 
						if (nz) { 
							if (changeposition == 1f) {
								nzwin++;
								PlayerPrefs.SetInt("nzwin", nzwin);
								addwin = false;
							}
						}
					}
				}
				updatePointsForThisCar(player, playerlap);
	
				// With letdadwin the player car is driven by the AI controller, so its finished
				// flag is set there.
				if(letdadwin == true){
					player.GetComponent<AiCarControllerBangertest>().finished = true;
				} else {
					if (loons) {player.GetComponent<CarController>().finished = true;}
					if (nz) {player.GetComponent<CarControllerFoneshale>().finished = true;}
				}
				StartCoroutine(message());
			}
			if (playerlap == 1.0f){
				careermessage.SetActive(false);
			}
		}


	}


	/// <summary>
	/// Returns false while no car has reached this lap yet.
	/// </summary>
	bool isThePlayerWinning(int lapNumber) {
		if (positionList[lapNumber].Count > 0) {
			return positionList[lapNumber][0] == player;
		} else {
			return false;
		}
	}

	bool isCarInPosition(GameObject car, int lapNumber, int position) {
		return positionList[lapNumber][position - 1] == car;
	} 

	int whatPositionIsThePlayer(int lapNumber) {
		return whatPositionIsThisCar (player, lapNumber);
	}

	/// <summary>
	/// Scans the lap list in arrival order and returns a 1-based place, or -1 with a warning if the
	/// car never entered on that lap.
	/// </summary>
	int whatPositionIsThisCar(GameObject carToFind, int lapNumber) {
		if (!positionList[lapNumber].Contains(carToFind)) {
			Debug.LogWarning(string.Format("Car {0} NOT finished this lap which is a PROBLEM!", carToFind.name));
			return -1;
		}
		
		int potentialPosition = 1;
		foreach (var car in positionList[lapNumber]) {
			if (car == carToFind) {
				return potentialPosition;
			}
			potentialPosition++;
		}

		return -1;
	} 

	/// <summary>
	/// Adds the score loaded in Start to the new points: a car holding 20 points that finishes
	/// second saves 20 + 15 = 35.
	/// </summary>
	void updatePointsForThisCar(GameObject car, float laps) {
		if (laps == totallaps && !carHasFinished.Contains(car)) {
			carHasFinished.Add(car);
			string carName = car.name;
			int carScore = 0;
			scoresDictionary.TryGetValue(carName, out carScore);

			// The car was added to the final lap's list just before this call, so its place is
			// found and 1st gives 16, 2nd gives 15.
			int points = 17 - whatPositionIsThisCar(car, (int)laps);
			PlayerPrefs.SetInt(championshipPointsBase + carName, carScore + points); 
			Debug.LogWarning(string.Format("New Points ({0}) = S: {1}, F: {2}, T: {3} PP-T: {4}",
				championshipPointsBase + carName,
				carScore, points, carScore + points,
				PlayerPrefs.GetInt(championshipPointsBase + carName, -1)));
		}
	}


}
