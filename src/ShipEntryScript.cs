/*
 * UI entry for one offered ship: GameController assigns ship and calls Populate to show name, hull
 * and rigging, and the buy button hands that ship to GameController.BuyShip.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ShipEntryScript : MonoBehaviour
{
	GameController gameController;
	public Ship ship;
	public Text shipName;
	public Text shipHull;
	public Text shipRigging;


	public void Populate()
	{
		shipName.text = ship.name;
		shipHull.text = string.Format("Hull {0}",ship.hull);
		shipRigging.text = String.Format("Rigging {0}", ship.rigging);
	}

	public void BuyButtonClick()
	{

		gameController.BuyShip(ship);
	}

	void Start()
	{

		gameController = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

	}
}
