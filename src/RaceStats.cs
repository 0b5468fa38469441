/*
 * Fills a career statistics panel for the loon or nz side from saved totals: races started, total
 * points, points per race and total wins.
 */
using UnityEngine;
using UnityEngine.UI;

public class RaceStats : MonoBehaviour {

    public float playerchampionshipscore;
    public int racesstartedcareer;
    public float averagescore;
    public bool loons;
    public bool nz;
    public Text racetotal;
    public Text points;
    public Text average;
    public Text tlwins;
    public int loonwin;
    public int nzwin;

	// Use this for initialization
	void Start () {

        loonwin = PlayerPrefs.GetInt("loonwin", 0);
        nzwin = PlayerPrefs.GetInt("nzwin", 0);

        if (loons)
        {

            
            playerchampionshipscore = PlayerPrefs.GetFloat("totalloonscore", 0);

            racesstartedcareer = PlayerPrefs.GetInt("racenumberlooncareer", 0);


            // The average is total points divided by races started, or 0 before any race to avoid
            // dividing by zero. For example, 120 points over 8 races shows as 15.00 with F2.
            averagescore = racesstartedcareer > 0 ? playerchampionshipscore / racesstartedcareer : 0;

            racetotal.text = racesstartedcareer.ToString("F0");
            points.text = playerchampionshipscore.ToString("F0");

            average.text = averagescore.ToString("F2");
            tlwins.text = loonwin.ToString("F0");
        }

        // If both flags are set, this block runs second and its values replace the loon ones in
        // the same Text fields.
        if (nz)
        {

            playerchampionshipscore = PlayerPrefs.GetFloat("totalnzscore", 0);

            racesstartedcareer = PlayerPrefs.GetInt("racenumbernzcareer", 0);

            averagescore = racesstartedcareer > 0 ? playerchampionshipscore / racesstartedcareer : 0;

            racetotal.text = racesstartedcareer.ToString("F0");
            points.text = playerchampionshipscore.ToString("F0");

            average.text = averagescore.ToString("F2");
            tlwins.text = nzwin.ToString("F0");

        }

    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
