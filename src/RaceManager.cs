using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds no state and does nothing at start or per frame.
/// </summary>
public class RaceManager : MonoBehaviour {


	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
	}
}
