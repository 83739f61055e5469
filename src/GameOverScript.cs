/*
 * Shows the game over reason and counts down from 10, one step per countTime seconds; X during it
 * starts a new game, and the end returns to the start screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverScript : MonoBehaviour
{
	GameController gameController;
	public Text countText;
	public Text reasonText;
	public float nextCount;
	public float countTime = 1.0f;
	public int countLegth = 10;
	public bool gameOver;

	// Use this for initialization
	void Start()
	{

		gameController = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

	}

	// Update is called once per frame
	void Update()
	{
		if (gameOver)
		{
			CountDown();
			if (Input.GetKeyDown(KeyCode.X))
			{

				gameController.NewGame();
				gameOver = false;
			}
		}
	}

	/// <summary>
	/// At zero the next tick returns to the start screen, and the display step still runs, leaving
	/// countLegth at -1 until GameOver resets it.
	/// </summary>
	void CountDown()
	{
		if (Time.time > nextCount && countLegth == 0)
		{
			gameController.StartGame();
			gameOver = false;
		}
		if (Time.time > nextCount)
		{
			countText.text = string.Format("{0}", countLegth);
			countLegth--;
			nextCount = Time.time + countTime;
		}
	}

	public void GameOver(string outcome)
	{
		gameOver = true;
		countLegth = 10;
		reasonText.text = string.Format("Game Over\r\n{0}", outcome);
	}




}
