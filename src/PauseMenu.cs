/*
 * Runs the in-race pause menu and the ways out of a race, and records each race start in
 * PlayerPrefs so a later scene can tell whether the player left through a button. Start clears the
 * current championship's Champquit flag and sets Penalty to 1. QuitChampionship and MainMenubt
 * reset Penalty to 0 before loading a menu scene. Pause is called once to open the menu and again
 * to close it, with menunumber counting the calls. Restart only raises restartbool, and Update
 * does the reload.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseMenu : MonoBehaviour {

    public GameObject MainMenu;
    public GameObject nextrace;
    public GameObject restart;
    public GameObject champtable;
    public GameObject posrace;
    public GameObject retire;
    public GameObject quitchampionship;
    public GameObject chase;
    public bool Paused;
    public int menunumber;

    public int restartC;
    public bool restartbool;
    public bool letdadwin;
    public int streak;
    public bool rebel;
    public bool nz;
    public bool loon;
    public bool bangers = true;
    public int mode;
    public int championshipnumber;

	void Start () {

        // Only championships 1 to 8 have a Champquit key; any other value, including the default
        // 0, leaves all of them untouched.
        championshipnumber = PlayerPrefs.GetInt("championshipnumber", 0);

        if (championshipnumber == 1)
        {
            PlayerPrefs.SetInt("Champquit1", 0);
        }

        if (championshipnumber == 2)
        {
            PlayerPrefs.SetInt("Champquit2", 0);
        }

        if (championshipnumber == 3)
        {
            PlayerPrefs.SetInt("Champquit3", 0);
        }


        if (championshipnumber == 4)
        {
            PlayerPrefs.SetInt("Champquit4", 0);
        }

        if (championshipnumber == 5)
        {
            PlayerPrefs.SetInt("Champquit5", 0);
        }

        if (championshipnumber == 6)
        {
            PlayerPrefs.SetInt("Champquit6", 0);
        }

        if (championshipnumber == 7)
        {
            PlayerPrefs.SetInt("Champquit7", 0);
        }

        if (championshipnumber == 8)
        {
            PlayerPrefs.SetInt("Champquit8", 0);
        }

        // This stays 1 unless a quit or main-menu handler resets it, and PenaltyForNotExiting uses
        // it to decide whether to deduct points.
        PlayerPrefs.SetInt("Penalty", 1);

        mode = PlayerPrefs.GetInt("mode", 0);
        streak = PlayerPrefs.GetInt("wf", 0);
        
        // Time scale and listener volume are global and survive a scene load, so both are restored
        // at the start of every race.
        Time.timeScale = 1;
        AudioListener.volume = 1;
        restartC = PlayerPrefs.GetInt("restart", 0);
    }

	void Update () {
        
        // Update runs even when Time.timeScale is 0, so a restart requested from the paused menu
        // still happens here. The saved key 'restart' counts restarts unless letdadwin is set, and
        // Save writes it before the scene reloads.
        if (restartbool)
        {
            if (!letdadwin)
            {
                restartC++;
                PlayerPrefs.SetInt("restart", restartC);
                PlayerPrefs.Save();
            }
            menunumber = 0;
            Paused = false;
            Time.timeScale = 1;
            AudioListener.volume = 1;
            Application.LoadLevel(Application.loadedLevel);
        }
	}

    public void Pause()
    {
        // menunumber becomes 1 on the first call, which pauses, and 2 on the second, which resumes
        // and resets it to 0. Opening and closing must both go through this method to keep the
        // count in step.
        menunumber = menunumber + 1;
        if (menunumber == 1)
        {
            Paused = true;
            if (mode == 0)
            {
                // In championship mode (mode 1) the main menu panel stays hidden, and the retire,
                // table and quit panels are shown instead.
                MainMenu.SetActive(true);
            }

            posrace.SetActive(false);

            // A time scale of 0 freezes physics and scaled time, and a volume of 0 mutes all audio
            // while the game is paused.
            Time.timeScale = 0;
            chase.GetComponent<VehicleCameraFollow>().paused = true;
            AudioListener.volume = 0;


            if (mode == 1)
            {
                retire.SetActive(true);
                champtable.SetActive(true);
                quitchampionship.SetActive(true);
            }

                if (mode == 0)
            {
                restart.SetActive(true);
            }
        }
        if (menunumber == 2)
        {
            Paused = false;
            Time.timeScale = 1;
            chase.GetComponent<VehicleCameraFollow>().paused = false;
            AudioListener.volume = 1;
            quitchampionship.SetActive(false);
            MainMenu.SetActive(false);
            champtable.SetActive(false);
            nextrace.SetActive(false);
            restart.SetActive(false);
            // Resuming hides every panel the pause branch could have shown and brings the position
            // display back.
            posrace.SetActive(true);
            menunumber = 0;

            if (rebel)
            {
                nextrace.SetActive(false);
            }

            if (mode == 1)
            {
                retire.SetActive(false);
            }

        }
    }

    public void Restart()
    {
      restartbool = true;
    }

    public void QuitChampionship()
    {

        PlayerPrefs.SetInt("Penalty", 0);


        if (championshipnumber == 1)
        {
            PlayerPrefs.SetInt("Champquit1", 1);
        }

        if (championshipnumber == 2)
        {
            PlayerPrefs.SetInt("Champquit2", 1);
        }

        if (championshipnumber == 3)
        {
            PlayerPrefs.SetInt("Champquit3", 1);
        }


        if (championshipnumber == 4)
        {
            PlayerPrefs.SetInt("Champquit4", 1);
        }

        if (championshipnumber == 5)
        {
            PlayerPrefs.SetInt("Champquit5", 1);
        }

        if (championshipnumber == 6)
        {
            PlayerPrefs.SetInt("Champquit6", 1);
        }

        if (championshipnumber == 7)
        {
            PlayerPrefs.SetInt("Champquit7", 1);
        }

        if (championshipnumber == 8)
        {
            PlayerPrefs.SetInt("Champquit8", 1);
        }

        Paused = false;
        Time.timeScale = 1;
        AudioListener.volume = 1;
        Application.LoadLevel("NZvsLoonsMainMenu");
    }

    public void MainMenubt()
    {

        // Penalty and the saved 'wf' value read into streak are both cleared. The scene that loads
        // depends on which of the four game flags is set.
        PlayerPrefs.SetInt("Penalty", 0);

        PlayerPrefs.SetFloat("positionKey", 160f);
        Paused = false;
        PlayerPrefs.SetInt("wf", 0);
        Time.timeScale = 1;
        AudioListener.volume = 1;

        if (bangers)
        {
            Application.LoadLevel("BangersUnlimited2MainMenu");
        }

        if (rebel)
        {
            Application.LoadLevel("RebelMainMenu");
        }

        if (nz)
        {
            Application.LoadLevel("NZvsLoonsMainMenu");
        }

        if (loon)
        {
            Application.LoadLevel("NZvsLoonsMainMenu");
        }


    }
}
