using UnityEngine;

/// <summary>
/// The waypoint tracker of the banger AI cars.
/// </summary>
public class WaypointProgressTrackerBanger0712 : WaypointProgressTrackerBanger {

}
