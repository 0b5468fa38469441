/*
 * A button callback that activates the main menu object.
 */
using UnityEngine;

public class mainmenupressed : MonoBehaviour 
{
	public GameObject MainMenuObj;

	public void MainMenu()
	{
		MainMenuObj.SetActive(true);
	}
}
