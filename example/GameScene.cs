// The host's part: lays out in code what the Unity scene and its two prefabs would hold, with the
// references that the inspector would set. Scene and prefab files are not written.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameScene
{
	/// <summary>
	/// Static, so a later GameScene can destroy the objects an earlier one made; only roots are
	/// listed, and each root takes its children with it when destroyed.
	/// </summary>
	static readonly List<GameObject> roots = new List<GameObject>();
	public GameController controller;
	public StartScreenScript startScreen;
	public Button startButton;
	public Button quitButton;
	public GameOverScript gameOver;

	/// <summary>
	/// Loads the scene, replacing any loaded before.
	/// </summary>
	public GameScene()
	{
		// Clears the earlier scene first, so its controller and scripts are not found next to the
		// new ones by type or tag lookups.
		foreach (GameObject root in roots)
		{
			Object.Destroy(root);
		}
		roots.Clear();
		GameObject canvas = Root("Canvas");
		// Kept out of view, as Unity keeps prefab assets out of the scene.
		GameObject prefabs = Root("Prefabs");
		// The player loop starts and updates only scripts on shown objects, so the entry templates
		// under this root never run themselves.
		prefabs.SetActive(false);
		GameObject controllerObject = Root("GameController");
		// Lets a lookup by the GameController tag find this object.
		controllerObject.tag = "GameController";
		controller = controllerObject.AddComponent<GameController>();

		// The start panel carries its own script, and its two buttons are kept here because the
		// host clicks them through the scene rather than through the controller.
		GameObject startScreenPanel = Child("StartScreenPanel", canvas);
		startScreen = startScreenPanel.AddComponent<StartScreenScript>();
		startButton = Child("StartButton", startScreenPanel).AddComponent<Button>();
		quitButton = Child("QuitButton", startScreenPanel).AddComponent<Button>();
		controller.startScreenPanel = startScreenPanel;

		controller.shipBuyingPanel = Child("ShipBuyingPanel", canvas);
		controller.buyShipParentPanel = Child("BuyShipParentPanel", controller.shipBuyingPanel);
		controller.hireSailorPanel = Child("HireSailorPanel", canvas);
		controller.hireSailorParentPanel = Child("HireSailorParentPanel", controller.hireSailorPanel);
		controller.eventLogPanel = Child("EventLogPanel", canvas);
		controller.eventLogText = AddText("EventLogText", controller.eventLogPanel);
		controller.gameOverPanel = Child("GameOverPanel", canvas);
		// The game over panel's script owns the reason and count texts, which sit as children of
		// the same panel.
		gameOver = controller.gameOverPanel.AddComponent<GameOverScript>();
		gameOver.reasonText = AddText("ReasonText", controller.gameOverPanel);
		gameOver.countText = AddText("CountText", controller.gameOverPanel);
		controller.shipStatusText = AddText("ShipStatusText", canvas);
		controller.sailButton = Child("SailButton", canvas).AddComponent<Button>();
		controller.portButton = Child("PortButton", canvas).AddComponent<Button>();

		controller.buyShipPanelPrefab = Child("BuyShipPanel", prefabs);
		ShipEntryScript shipEntry = controller.buyShipPanelPrefab.AddComponent<ShipEntryScript>();
		// The texts are children of the template, so a copy made by Instantiate carries its own
		// texts and its fields are pointed at them rather than at the template's.
		shipEntry.shipName = AddText("ShipName", shipEntry.gameObject);
		shipEntry.shipHull = AddText("ShipHull", shipEntry.gameObject);
		shipEntry.shipRigging = AddText("ShipRigging", shipEntry.gameObject);

		controller.hireSailorPrefab = Child("HireSailorEntry", prefabs);
		SailorEntityScript sailorEntry = controller.hireSailorPrefab.AddComponent<SailorEntityScript>();
		sailorEntry.sailorName = AddText("SailorName", sailorEntry.gameObject);
		sailorEntry.sailorSeafaring = AddText("SailorSeafaring", sailorEntry.gameObject);
		sailorEntry.sailorHunting = AddText("SailorHunting", sailorEntry.gameObject);
		sailorEntry.sailorLeadership = AddText("SailorLeadership", sailorEntry.gameObject);
	}

	/// <summary>
	/// Only roots are registered for destruction on the next load.
	/// </summary>
	static GameObject Root(string name)
	{
		GameObject root = new GameObject(name);
		roots.Add(root);
		return root;
	}

	/// <summary>
	/// Children are not registered; they leave the scene when their root is destroyed.
	/// </summary>
	static GameObject Child(string name, GameObject parent)
	{
		GameObject child = new GameObject(name);
		child.transform.SetParent(parent.transform, false);
		return child;
	}

	static Text AddText(string name, GameObject parent)
	{
		return Child(name, parent).AddComponent<Text>();
	}
}
