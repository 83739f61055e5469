/*
 * Start screen buttons: Start calls NewGame on the GameController found by tag, and Quit calls
 * Application.Quit and logs the click.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartScreenScript : MonoBehaviour
{
	GameController gameController;

	public void StartButtonClick()
	{

		gameController.NewGame();
	}

	public void QuitButtonClick()

	{
		Application.Quit();
		Debug.Log("quit button clicked");
	}



	void Start()
	{

		gameController = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

	}

	// Update is called once per frame
	void Update()
	{

	}
}
