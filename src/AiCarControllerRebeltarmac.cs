using UnityEngine;

/// <summary>
/// The rebel tarmac AI car: the formula AI on tarmac (shale off).
/// </summary>
public class AiCarControllerRebeltarmac : AiCarControllerFone3shale {

}
