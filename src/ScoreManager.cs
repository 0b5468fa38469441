using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The championship table of the cars in the scene: a row a car, each with its scores by score
/// type. The player's row carries playerName, an AI car's row its object's name.
/// </summary>
public class ScoreManager : MonoBehaviour {

	public string playerName = "Race Driver";

	Dictionary<string, Dictionary<string, int>> playerScores = new Dictionary<string, Dictionary<string, int>>();
	Dictionary<string, GameObject> playerCars = new Dictionary<string, GameObject>();

	/// <summary>
	/// Reads each car's saved championship points into the "kills" scores, ranks the cars by them,
	/// most first, and saves each car's place as "ChampionshipPosition-N-" and the car's name.
	/// </summary>
	public void SavePlayerPoints ()
	{
		string championship = PlayerPrefs.GetInt ("championshipnumber", 0) + "-";
		playerScores.Clear ();
		playerCars.Clear ();
		playerCars[playerName] = GameObject.FindGameObjectWithTag ("Player");
		foreach (GameObject car in GameObject.FindGameObjectsWithTag ("AICar").OrderBy (g => g.transform.GetSiblingIndex ()))
		{
			playerCars[car.name] = car;
		}
		foreach (var row in playerCars)
		{
			SetScore (row.Key, "kills", PlayerPrefs.GetInt ("ChampionshipPoints-" + championship + row.Value.name, 0));
		}
		List<string> ranking = GetRanking ("kills");
		for (int i = 0; i < ranking.Count; i++)
		{
			PlayerPrefs.SetInt ("ChampionshipPosition-" + championship + playerCars[ranking[i]].name, i + 1);
		}
	}

	/// <summary>
	/// The 1-based place of the named row by this score type, or 0 when there is no such row.
	/// </summary>
	public int GetPlayerPosition (string name, string scoreType)
	{
		return GetRanking (scoreType).IndexOf (name) + 1;
	}

	void SetScore (string name, string scoreType, int value)
	{
		if (!playerScores.ContainsKey (name))
		{
			playerScores[name] = new Dictionary<string, int>();
		}
		playerScores[name][scoreType] = value;
	}

	int GetScore (string name, string scoreType)
	{
		int value;
		playerScores[name].TryGetValue (scoreType, out value);
		return value;
	}

	List<string> GetRanking (string scoreType)
	{
		return playerScores.Keys.OrderByDescending (name => GetScore (name, scoreType)).ToList ();
	}
}
