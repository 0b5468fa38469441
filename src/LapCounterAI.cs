using UnityEngine;

/// <summary>
/// The lap counter of an AI car.
/// </summary>
public class LapCounterAI : LapCounter {

}
