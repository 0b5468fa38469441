using UnityEngine;

/// <summary>
/// The NZ player's car: the player car controller with its flags.
/// </summary>
public class CarControllerFoneshale : CarController {

}
