/*
 * Drives the main menu by switching which UI panels are active, loading scenes by name or build
 * index, and writing PlayerPrefs values that later scenes read, such as "wf", "level",
 * "instructions" and "streakKey". Each button handler turns its own panel on and the other panels
 * it lists off. Most handlers reset time so that Update keeps the canvas hidden for half a second
 * after the switch. Update also runs a multi-page instructions sequence driven by
 * instructionnumber and swapped, which InstructionNext and back change, and it flashes flashobj
 * until the "instructions" preference reaches 2.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

// Controller for the Main menu of the game, handles setting of
// which game difficulty the player has selected and what screens
// to show once they have selected something

public class MainMenuController : MonoBehaviour
{
	//Variables used to manage and implement the mechanisms behind the main menu
	//Pretty much the meat and vegetables


	//the UI objects used for each screen of the main menu
	public GameObject canvas;
	public GameObject instructions;
	public GameObject survival;
	public GameObject instructions1;
	public GameObject instructions2;
	public GameObject instructions3;
	public GameObject instructions4;
	public GameObject back1;
	public GameObject next1;
	public GameObject mainmenubuttons;
	public GameObject options;
	public GameObject career;
	public GameObject worldfinalmenu;
	public GameObject letdadwinmenu;
	public GameObject car;
	public GameObject flashobj;
	public GameObject gamecompletemenu;
	public GameObject extras;
	public GameObject instructionstext;

	/// <summary>
	/// Seconds since the last panel switch that reset it; Update hides canvas while it is below
	/// 0.5. mainmenu, gamecompletemenuscreen and extrasmenu leave it alone, so they switch panels
	/// without that pause.
	/// </summary>
	public float time;
	/// <summary>
	/// Cycle timer for flashobj: Update shows it while flash is above 1 and wraps it to 0 once it
	/// passes 1.5, giving about one second off and half a second on.
	/// </summary>
	public float flash;
	/// <summary>
	/// Current instructions page. InstructionNext raises it, Update wraps 6 back to 1, and Start
	/// and back set it to 1. It is held as a float but stepped by whole numbers and compared with
	/// them exactly.
	/// </summary>
	public float instructionnumber;
	public bool onoff = true;
	/// <summary>
	/// Set by InstructionNext so that Update draws pages 2 to 5 once per press; page 1 is drawn
	/// every frame without it.
	/// </summary>
	public bool swapped;
	/// <summary>
	/// Copy of the "instructions" preference, re-read each frame; it is 0 when unset and 2 once
	/// page 5 has been reached.
	/// </summary>
	public float instructionsread;

	void Start(){
		instructionnumber = 1;
		mainmenubuttons.SetActive (true);
		career.SetActive (false);
		worldfinalmenu.SetActive (false);
		options.SetActive (false);
		gamecompletemenu.SetActive (false);
		extras.SetActive (false);

	}

	void Update(){
		// Read every frame so that the write made on page 5 takes effect on the next frame without
		// a scene reload.
		instructionsread = PlayerPrefs.GetInt("instructions",0);
			time += Time.deltaTime;
		// Once the preference is 2 or more, the prompt text is hidden and flash stops advancing.
		if (instructionsread > 1) {
			instructionstext.SetActive (false);
		}

		if (instructionsread < 2) {
			flash += Time.deltaTime;
		}

		if(flash > 1){
			flashobj.SetActive (true);
		}else{
			flashobj.SetActive (false);
		}
		if(flash > 1.5f){
			flash = 0;
		}

			// Page 1 is forced every frame regardless of swapped, which also sets next1 on again
			// after page 5 wraps around.
			if (instructionnumber == 1) {
				back1.SetActive (false);
				next1.SetActive (true);
				instructions1.SetActive (true);
				instructions2.SetActive (false);
				instructions3.SetActive (false);
				instructions4.SetActive (false);
				swapped = false;
			}

			// Pages 2 to 4 show only their own panel and then clear swapped, so these SetActive
			// calls run once per press.
			if (instructionnumber == 2 && swapped == true) {
				back1.SetActive (false);
				instructions1.SetActive (false);
				instructions2.SetActive (true);
				instructions3.SetActive (false);
				instructions4.SetActive (false);
			swapped = false;
			}

			if (instructionnumber == 3 && swapped == true) {
				back1.SetActive (false);
				instructions1.SetActive (false);
				instructions2.SetActive (false);
				instructions3.SetActive (true);
				instructions4.SetActive (false);
			swapped = false;
			}

			if (instructionnumber == 4 && swapped == true) {
				back1.SetActive (false);
				instructions1.SetActive (false);
				instructions2.SetActive (false);
				instructions3.SetActive (false);
				instructions4.SetActive (true);
			swapped = false;
			}

			// Page 5 ends the sequence: every page is hidden, back1 replaces next1, and the
			// preference is set to 2 so later runs hide the prompt and stop the flashing.
			if (instructionnumber == 5 && swapped == true) {
				back1.SetActive (true);
				next1.SetActive (false);
				instructions1.SetActive (false);
				instructions2.SetActive (false);
				instructions3.SetActive (false);
				instructions4.SetActive (false);
			swapped = false;

			PlayerPrefs.SetInt ("instructions", 2);
			}

			// A further press after page 5 wraps to page 1, which the page 1 block then draws on
			// the following frame.
			if (instructionnumber == 6) {
				instructionnumber = 1;
			swapped = false;
			}

		// Hides the whole canvas for the first half second after any handler that sets time to 0.
		if (time < 0.5f) {
			canvas.SetActive (false);
		}else{
			canvas.SetActive (true);
		}
	}


	public void Worldfinalmenu(){
		time = 0;
		survival.SetActive (false);
		options.SetActive (false);
		mainmenubuttons.SetActive (false);
		letdadwinmenu.SetActive (false);
		worldfinalmenu.SetActive (true);
		gamecompletemenu.SetActive (false);
		extras.SetActive (false);

	}

	/// <summary>
	/// Writes "wf" as 0 before showing the career panel, clearing the value that the wf loaders,
	/// load3inarow or rebel10 may have stored.
	/// </summary>
	public void Career(){
		time = 0;
		onoff = false;
		onoff = true;
		PlayerPrefs.SetInt ("wf", 0);
		survival.SetActive (false);
		career.SetActive (true);
		letdadwinmenu.SetActive (false);
		mainmenubuttons.SetActive (false);
		worldfinalmenu.SetActive (false);
		options.SetActive (false);
		gamecompletemenu.SetActive (false);
		extras.SetActive (false);
	}

	public void Survival(){
		time = 0;
		onoff = false;
		onoff = true;
		PlayerPrefs.SetInt ("wf", 0);
		survival.SetActive (true);
		career.SetActive (false);
		letdadwinmenu.SetActive (false);
		mainmenubuttons.SetActive (false);
		worldfinalmenu.SetActive (false);
		options.SetActive (false);
		gamecompletemenu.SetActive (false);
		extras.SetActive (false);
	}

	public void Settings(){
		time = 0;
		career.SetActive (false);
		survival.SetActive (false);
		mainmenubuttons.SetActive (false);
		letdadwinmenu.SetActive (false);
		worldfinalmenu.SetActive (false);
		options.SetActive (true);
		gamecompletemenu.SetActive (false);
		extras.SetActive (false);
	}

	/// <summary>
	/// Also hides car and back1 while the instructions panel is up; back turns car on again.
	/// </summary>
	public void Instructions(){
		time = 0;
		survival.SetActive (false);
		back1.SetActive (false);
		career.SetActive (false);
		letdadwinmenu.SetActive (false);
		mainmenubuttons.SetActive (false);
		worldfinalmenu.SetActive (false);
		instructions.SetActive (true);
		car.SetActive (false);
		options.SetActive (false);
		gamecompletemenu.SetActive (false);
		extras.SetActive (false);
	}

	public void letdadwin(){
		time = 0;
		PlayerPrefs.SetInt ("wf", 0);
		survival.SetActive (false);
		back1.SetActive (false);
		career.SetActive (false);
		letdadwinmenu.SetActive (true);
		mainmenubuttons.SetActive (false);
		worldfinalmenu.SetActive (false);
		instructions.SetActive (false);
		car.SetActive (false);
		options.SetActive (false);
		gamecompletemenu.SetActive (false);
		extras.SetActive (false);
	}

	/// <summary>
	/// Returns to the main buttons and resets instructionnumber to 1, so the instructions start at
	/// page 1 the next time they are opened.
	/// </summary>
	public void back(){
		time = 0;
		instructionnumber = 1;
		survival.SetActive (false);
		career.SetActive (false);
		mainmenubuttons.SetActive (true);
		worldfinalmenu.SetActive (false);
		instructions.SetActive (false);
		letdadwinmenu.SetActive (false);
		car.SetActive (true);
		options.SetActive (false);
		gamecompletemenu.SetActive (false);
		extras.SetActive (false);
	}

	public void mainmenu(){
		mainmenubuttons.SetActive (true);
		survival.SetActive (false);
		career.SetActive (false);
		worldfinalmenu.SetActive (false);
		letdadwinmenu.SetActive (false);
		options.SetActive (false);
		gamecompletemenu.SetActive (false);
		extras.SetActive (false);
	}

	public void gamecompletemenuscreen(){
		mainmenubuttons.SetActive (false);
		survival.SetActive (false);
		career.SetActive (false);
		worldfinalmenu.SetActive (false);
		letdadwinmenu.SetActive (false);
		options.SetActive (false);
		gamecompletemenu.SetActive (true);
		extras.SetActive (false);
	}

	public void extrasmenu(){
		mainmenubuttons.SetActive (false);
		survival.SetActive (false);
		career.SetActive (false);
		worldfinalmenu.SetActive (false);
		letdadwinmenu.SetActive (false);
		options.SetActive (false);
		gamecompletemenu.SetActive (false);
		extras.SetActive (true);
	}

	/// <summary>
	/// Each scene loader loads one scene by name, and that name must be included in the build
	/// settings for the load to work.
	/// </summary>
	public void loadbellevueldw(){
		Application.LoadLevel("LetDadWinBV");
	}
	public void loadhed8ldw(){
		Application.LoadLevel("LetDadWinHE8");
	}
	public void loadlochgellyldw(){
		Application.LoadLevel("LetDadWinLO");
	}
	public void loadlynndlw(){
		Application.LoadLevel("LetDadWinKL");
	}
	public void loadipswichldw(){
		Application.LoadLevel("LetDadWinIP");
	}
		
	public void loadsurvivalKL(){
		Application.LoadLevel("SurviveKL");
	}
	public void loadsurvivalBV(){
		Application.LoadLevel("SurviveBV");
	}

	public void loadsurvivalST(){
		Application.LoadLevel("SurviveST");
	}

	public void loadgamecomplete(){
		Application.LoadLevel("gamecomplete");
	}

	public void loadbellevue(){
		Application.LoadLevel("manchester");
	}
	public void loadsheffield(){
		Application.LoadLevel("sheffield");
    }
    public void loadbuxton()
    {
        Application.LoadLevel("buxton");
    }

    public void loadbuxton8()
    {
        Application.LoadLevel("buxton8");
    }

    public void loadhednesford(){
		Application.LoadLevel("hednesford");
    }

    public void loadhednesford8()
    {
        Application.LoadLevel("hednesford8");
    }

    public void loadstoke()
    {
        Application.LoadLevel("stoke");
    }

    public void loadwimbo(){
		Application.LoadLevel("wimbledon");
	}
    public void loadwimbo8()
    {
        Application.LoadLevel("wimbledon8");
    }
    public void loadlochgelly(){
		Application.LoadLevel("lochgelly");
	}
	public void loadipswich(){
		Application.LoadLevel("ipswich");
	}
	public void loadlynn(){
		Application.LoadLevel("lynn");
	}
	public void loadringwood(){
		Application.LoadLevel("ringwood");
	}
	public void loadmildenhall(){
		Application.LoadLevel("mildenhall");
	}
	public void loadskeg(){
		Application.LoadLevel("skegness");
	}
	public void loadbenchmark(){
		Application.LoadLevel("benchmark");
	}
	public void loadtest1(){
		Application.LoadLevel("test1");
	}


	/// <summary>
	/// These variants write "wf" as 1 before loading, which sets them apart from the plain loaders
	/// above; the plain loaders leave "wf" unchanged.
	/// </summary>
	public void loadlynn8wf(){
		PlayerPrefs.SetInt ("wf", 1);
		Application.LoadLevel("lynn8");
	}
	public void loadsheffieldwf(){
		PlayerPrefs.SetInt ("wf", 1);
		Application.LoadLevel("sheffield");
    }
	public void loadmanchesterwf(){
		PlayerPrefs.SetInt ("wf", 1);
		Application.LoadLevel("manchester");
	}
	public void loadbuxtonwf(){
		PlayerPrefs.SetInt ("wf", 1);
		Application.LoadLevel("buxton");
	}

    public void loadbuxton8wf()
    {
        PlayerPrefs.SetInt("wf", 1);
        Application.LoadLevel("buxton8");
    }

    public void loadhednesfordwf(){
		PlayerPrefs.SetInt ("wf", 1);
		Application.LoadLevel("hednesford");
	}

    public void loadhednesford8wf()
    {
        PlayerPrefs.SetInt("wf", 1);
        Application.LoadLevel("hednesford8");
    }

    public void loadstokewf()
    {
        PlayerPrefs.SetInt("wf", 1);
        Application.LoadLevel("stoke");
    }

    public void loadwimbledonwf()
    {
        PlayerPrefs.SetInt("wf", 1);
        Application.LoadLevel("wimbledon");
    }

    public void loadwimbledon8wf()
    {
        PlayerPrefs.SetInt("wf", 1);
        Application.LoadLevel("wimbledon8");
    }

    public void loadlochgellywf(){
		PlayerPrefs.SetInt ("wf", 1);
		Application.LoadLevel("lochgelly");
	}
	public void loadipswichwf(){
		PlayerPrefs.SetInt ("wf", 1);
		Application.LoadLevel("ipswich");
	}
	public void loadlynnwf(){
		PlayerPrefs.SetInt ("wf", 1);
		Application.LoadLevel("lynn");
	}

	/// <summary>
	/// Sets "wf" to 3, clears "streakKey", then loads by build index. Random.Range with ints
	/// excludes the upper bound, so the index is 26, 27 or 28.
	/// </summary>
	public void load3inarow(){
		PlayerPrefs.SetInt ("wf", 3);
		PlayerPrefs.SetInt("streakKey", 0);
		Application.LoadLevel(Random.Range(26,29));
	}

	/// <summary>
	/// Resets "complete", "positionKey" and "rebelraces" and sets "wf" to 5 before loading, so the
	/// loaded scene reads zeroed values.
	/// </summary>
	public void rebel10(){
		PlayerPrefs.SetInt ("complete", 0);
		PlayerPrefs.SetInt ("wf", 5);
		PlayerPrefs.SetFloat ("positionKey", 0);
		PlayerPrefs.SetInt ("rebelraces", 0);
		Application.LoadLevel("RebelTarmacNew");
	}

	/// <summary>
	/// Link buttons hand a URL to Application.OpenURL and change no menu state.
	/// </summary>
	public void loadfacebook(){
		Application.OpenURL("https://www.facebook.com/groups/000000000000000/");
	}

	public void loadtwitter(){
		Application.OpenURL("https://twitter.com/ExampleStudio/");
	}

	public void loadstore(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.bangersunlimited2");
	}

	//If instructions are up advance to hte next page
	public void InstructionNext(){
		// Only advances the counter; because swapped is set here, Update does the page swap on its
		// next frame.
		instructionnumber++;
		swapped = true;

	}






	/// <summary>
	/// Each difficulty setter stores a value from 0 to 4 under "level" for later scenes; none of
	/// them changes panels or loads anything.
	/// </summary>
	public void level0(){
		PlayerPrefs.SetInt ("level", 0);
	}
	public void level1(){
		PlayerPrefs.SetInt ("level", 1);
	}
	public void level2(){
		PlayerPrefs.SetInt ("level", 2);
	}
	public void level3(){
		PlayerPrefs.SetInt ("level", 3);
	}
	public void level4(){
		PlayerPrefs.SetInt ("level", 4);
	}



}
