/*
 * Hides the car model that the saved cartype did not pick: 1 hides mondeo, 0 hides sapphire, and
 * other values hide neither.
 */
using UnityEngine;

public class Carselection : MonoBehaviour {
    public GameObject mondeo;
    public GameObject sapphire;
    public int car;
    // Use this for initialization
    void Start()
    {
        car = PlayerPrefs.GetInt("cartype", 0);
        if (car == 1)
        {
            mondeo.SetActive(false);

        }
        if (car == 0)
        {

            sapphire.SetActive(false);
        }

    }
}
