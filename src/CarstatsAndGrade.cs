/*
 * Places the player's car on the starting grid and turns on its roof colour from saved progress.
 * Start reads the championship number, the stored position in that championship and the chosen car
 * type, and can compute an average score. It then puts the player in one of five grid bands and
 * sets the release value on the player's releasecars component. A coroutine waits 0.2 seconds and,
 * if championshiprace is then true, moves every car to its stored slot among p1 to p16, which
 * overrides the band placement.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using System.Collections.Generic;


public class CarstatsAndGrade : MonoBehaviour {

	private releasecars releasecars;
	public bool mondeo;
	public int racesstartedcareer;
	public float averagescore;
	public int playerchampionshipscore;
	public bool loons;
	public Transform white;
	public Transform yellow;
	public Transform blue;
	public Transform red;
	public Transform superstar;
		
	public Transform p1;
	public Transform p2;
	public Transform p3;
	public Transform p4;
	public Transform p5;
	public Transform p6;
	public Transform p7;
	public Transform p8;
	public Transform p9;
	public Transform p10;
	public Transform p11;
	public Transform p12;
	public Transform p13;
	public Transform p14;
	public Transform p15;
	public Transform p16;

	public Transform playercar;
	
	public bool championshiprace;
	
	public GameObject whiteroof;
	public GameObject yellowroof;
	public GameObject blueroof;
	public GameObject redroof;
	public GameObject superroof;
	public GameObject britishroof;
	public GameObject scottishroof;
	public GameObject goldroof;

	public GameObject swhiteroof;
	public GameObject syellowroof;
	public GameObject sblueroof;
	public GameObject sredroof;
	public GameObject ssuperroof;
	public GameObject sbritishroof;
	public GameObject sscottishroof;
	public GameObject sgoldroof;


	
	public float releasecar;
	
	
	public GameObject player;
	
	
	
	
	
	public int cartype;
	public float currentpointsl;
	
	
	public bool rw=true;
	public bool added=true;
	
	public float level;
	public int champposition;
	public int championshipnumber;
	public int racenumber;
	
	public int p323;
	public int p698;
	public int p6sw;
	public int p499;
	public int p128;
	public int p626;
	public int p811;
	public int p715;
	
	public int p591;
	public int p220;
	public int p399;
	public int p301;
	public int p538;
	public int p391;
	public int p331;
	public int p616;
	public int gridposition;
	
	// Use this for initialization
	void Start () {

		// The coroutine runs only up to its first wait here, so by the time it resumes, Start has
		// finished and releasecars is assigned.
		StartCoroutine (RaceNumber ());


		championshipnumber = PlayerPrefs.GetInt ("championshipnumber", 0);
		level = PlayerPrefs.GetFloat ("level", PlayerPrefs.GetInt ("level", 0));
		// A missing ChampPos key gives 7, which lands in the blue band below; for championship
		// numbers outside 1 to 8, champposition keeps its existing value.
		if (championshipnumber == 1) {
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
		if (championshipnumber == 7) {
			champposition = PlayerPrefs.GetInt ("ChampPos7", 7);
		}
		if (championshipnumber == 8) {
			champposition = PlayerPrefs.GetInt ("ChampPos8", 7);
		}
		
		//this is used to siwtch to a sapphire
		
		cartype = PlayerPrefs.GetInt ("cartype", 0);
		
		// Cartype 0 selects the plain roofs and 1 the s-prefixed roofs; any other value leaves
		// mondeo unchanged.
		if (cartype == 0) {
			mondeo=true;
		}
		
		if (cartype == 1) {
			mondeo=false;
		}
		
		
		
		

		// Looked up whether loons is set or not, since each grid band below sets the release.
		releasecars = player.GetComponent<releasecars> ();
		//these two lines get the score for the player in their career mode championship and the average is calculated from them
		
		
		currentpointsl = PlayerPrefs.GetFloat ("totalloonscore", 0);
		racesstartedcareer = PlayerPrefs.GetInt ("racenumberlooncareer", 0);
		if (loons) {
			// This runs only when loons is set. Zero races gives 0 instead of a division by zero,
			// and 24 points over 8 races gives 3.
			averagescore = racesstartedcareer > 0 ? currentpointsl / racesstartedcareer : 0;
		}
		
		//This is a series of if statements that check the overall position of the player on the 
		//championship grid and places the player in a grid accordingly
		//the roof is also changed to the relevant team colour
		
		if (champposition < 4) {
			
			if (level < 4) {
				
			}
			
			
			// Bands by stored position: 1 to 3 go to the superstar slot with release 8, 4 to 6 to
			// red with 8, 7 to 9 to blue with 7, 10 to 13 to yellow with 6, and 14 and up to white
			// with 5. The car is moved and release is set here only outside championship races.
			if (championshiprace == false) {
				playercar.transform.position = superstar.transform.position;
				releasecars.release = 8f;
			}
			
			if (mondeo) {
				superroof.SetActive (true); }
			
			else {   
				
				// The s-roof branch sets release even in a championship race, while the other
				// branch does not.
				ssuperroof.SetActive (true);
				releasecars.release = 8f;
			}
			
		}
		
		
		if (champposition > 3 && champposition < 7) {
			
			if (level < 4) {}
			
			
			
			if (championshiprace == false) {
				playercar.transform.position = red.transform.position;
				
				releasecars.release = 8f;
			}
			if (mondeo) {
				redroof.SetActive (true); }
			
			else {
				
				sredroof.SetActive (true);
				releasecars.release = 8f;
			}
		}
		
		
		if (champposition > 6 && champposition < 10) {
			
			if (level < 4) {}
			
			if (championshiprace == false) {
				playercar.transform.position = blue.transform.position;
				releasecars.release = 7f;
			}
			if (mondeo) {
				blueroof.SetActive (true); }
			
			else {
				
				sblueroof.SetActive (true);
				releasecars.release = 7f;
			}
			
		}
		// Position 11 lands here: the car moves to the yellow slot, the yellow roof for the
		// current car type turns on, and release becomes 6.
		if (champposition > 9 && champposition <= 13) {
			
			if (level < 4) {}
			
			if (championshiprace == false) {
				playercar.transform.position = yellow.transform.position;
				releasecars.release = 6f;
			}
			
			if (mondeo) {
				yellowroof.SetActive (true); }
			
			else {
				
				syellowroof.SetActive (true);
				releasecars.release = 6f;
			}
		}
		
		if (champposition > 13) {
			
			if (level < 4) {}
			
			if (championshiprace == false) {
				playercar.transform.position = white.transform.position;
				releasecars.release = 5f;
			}
			if (mondeo) {
				whiteroof.SetActive (true); }
			
			else {
				swhiteroof.SetActive (true);
				
				releasecars.release = 5f;
			}
		}
		
	}
	
	IEnumerator RaceNumber()
	{
		yield return new WaitForSeconds (0.2f);
		// racenumber is read only after the wait. Championship 8 at race 4 forces a championship
		// race with release 8.
		racenumber = PlayerPrefs.GetInt ("racenumberloon8", 0);
		
		if (championshipnumber == 8 && racenumber == 4) {
			
			championshiprace = true;
			releasecars.release = 8;
		}
		
		if (championshiprace == true) {
			FormGrid();
		}
	}


	private void FormGrid() {
		// Keys have the form ChampionshipPosition-<championship>-<car name>, so each car's slot is
		// found by its GameObject name. A missing key gives 0, which hits the default case and
		// leaves the car where it is.
		string key = "ChampionshipPosition-" + PlayerPrefs.GetInt("championshipnumber")+"-";
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		int position = PlayerPrefs.GetInt(key + player.name);
		setTransformForCar(player,position);
		// AI cars are handled in hierarchy sibling order. Each is placed on its own, so two cars
		// with the same stored position end up in the same slot.
		IEnumerable<GameObject> aiCars = GameObject.FindGameObjectsWithTag("AICar").OrderBy(g => g.transform.GetSiblingIndex());
		foreach (GameObject car in aiCars){
			position = PlayerPrefs.GetInt(key + car.name);
			setTransformForCar(car,position);
		}
	}

	private void setTransformForCar(GameObject car, int position) {
		// Positions 1 to 16 map to p1 to p16; any other value only logs a message.
		switch(position){
		case 1:
			car.transform.position = p1.transform.position;
			break;
		case 2:
			car.transform.position = p2.transform.position;
			break;
		case 3:
			car.transform.position = p3.transform.position;
			break;
		case 4:
			car.transform.position = p4.transform.position;
			break;
		case 5:
			car.transform.position = p5.transform.position;
			break;
		case 6:
			car.transform.position = p6.transform.position;
			break;
		case 7:
			car.transform.position = p7.transform.position;
			break;
		case 8:
			car.transform.position = p8.transform.position;
			break;
		case 9:
			car.transform.position = p9.transform.position;
			break;
		case 10:
			car.transform.position = p10.transform.position;
			break;
		case 11:
			car.transform.position = p11.transform.position;
			break;
		case 12:
			car.transform.position = p12.transform.position;
			break;
		case 13:
			car.transform.position = p13.transform.position;
			break;
		case 14:
			car.transform.position = p14.transform.position;
			break;
		case 15:
			car.transform.position = p15.transform.position;
			break;
		case 16:
			car.transform.position = p16.transform.position;
			break;
		default:
			Debug.Log("Error With Transform ...");
			break;
		}
	}
	

}
