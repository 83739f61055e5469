// The host's part: Unity's player loop and the screen. Each frame starts the shown scripts that have
// not started, takes one command in place of a click or key, updates the shown scripts, and prints
// to the console what came into view or changed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class Player
{
	public readonly GameScene scene = new GameScene();
	public bool quit;
	readonly TextWriter output;
	/// <summary>
	/// Holds every behaviour whose Start has run, so Start runs once, on the first frame its object
	/// is shown; entries are never removed.
	/// </summary>
	readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
	/// <summary>
	/// The last text printed for each screen part, keyed by the part's name, for the change check
	/// in Show.
	/// </summary>
	readonly Dictionary<string, string> shown = new Dictionary<string, string>();
	/// <summary>
	/// The event log's lines as they stood at the last print.
	/// </summary>
	List<string> logShown = new List<string>();

	public Player(TextWriter output)
	{
		this.output = output;
		// Quit raises the quitting event, and this flag is what ends the program's frame loop.
		Application.quitting += () => quit = true;
	}

	public void Frame(string command)
	{
		// The array is taken once, so each object is checked again: a Start earlier in the same
		// pass can hide an object that was listed.
		foreach (MonoBehaviour behaviour in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>())
		{
			if (behaviour.gameObject.activeInHierarchy && started.Add(behaviour))
			{
				Call(behaviour, "Start");
			}
		}
		if (!string.IsNullOrWhiteSpace(command))
		{
			// For example "  Buy  2 " becomes ["buy", "2"]; blank commands are skipped above, so
			// words[0] always exists here.
			Command(command.Trim().ToLowerInvariant().Split(' ', StringSplitOptions.RemoveEmptyEntries));
		}
		foreach (MonoBehaviour behaviour in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>())
		{
			// A behaviour that came into view during this frame's command gets no Update until its
			// Start has run on the next frame.
			if (behaviour.gameObject.activeInHierarchy && started.Contains(behaviour))
			{
				Call(behaviour, "Update");
			}
		}
		// A key counts as pressed for one Update pass only: "x" sets it before the pass and it is
		// cleared here after.
		Input.keyDown = KeyCode.None;
		Print();
	}

	static void Call(MonoBehaviour behaviour, string message)
	{
		// Looks up a public or non-public instance method by name; a script without it is skipped
		// through the null check.
		behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
	}

	void Command(string[] words)
	{
		GameController controller = scene.controller;
		switch (words[0])
		{
			case "start":
				// Buttons are clicked by calling their script's handler directly, and only when
				// the button is shown, as a hidden button can't be clicked.
				Click(scene.startButton, "Start", scene.startScreen.StartButtonClick);
				break;
			case "quit":
				Click(scene.quitButton, "Quit", scene.startScreen.QuitButtonClick);
				break;
			case "sail":
				Click(controller.sailButton, "Sail", controller.SailButtonClick);
				break;
			case "port":
				Click(controller.portButton, "Port", controller.PortButtonClick);
				break;
			case "buy":
				Offer<ShipEntryScript>(controller.buyShipParentPanel, words, "ship", entry => entry.BuyButtonClick());
				break;
			case "hire":
				Offer<SailorEntityScript>(controller.hireSailorParentPanel, words, "sailor", entry => entry.HireButtonClick());
				break;
			case "x":
				Input.keyDown = KeyCode.X;
				break;
			default:
				output.WriteLine("Commands: start, quit, buy N, hire N, sail, port, x");
				break;
		}
	}

	void Click(Button button, string name, Action click)
	{
		if (button.gameObject.activeInHierarchy)
		{
			click();
		}
		else
		{
			output.WriteLine("{0} is not shown", name);
		}
	}

	void Offer<T>(GameObject parentPanel, string[] words, string kind, Action<T> click) where T : Component
	{
		List<GameObject> offers = Offers(parentPanel);
		// N counts from 1 over the shown offers only, as Print numbers them; with five offers "buy
		// 0", "buy 6" and "buy x" are all refused.
		if (words.Length > 1 && int.TryParse(words[1], out int number) && number >= 1 && number <= offers.Count)
		{
			click(offers[number - 1].GetComponent<T>());
		}
		else
		{
			// A missing number reads as "No ship offer number is shown".
			output.WriteLine("No {0} offer {1} is shown", kind, words.Length > 1 ? words[1] : "number");
		}
	}

	/// <summary>
	/// Hidden children are skipped, keeping the order of the transform, so offer numbers match the
	/// printed list.
	/// </summary>
	static List<GameObject> Offers(GameObject parentPanel)
	{
		List<GameObject> offers = new List<GameObject>();
		for (int i = 0; i < parentPanel.transform.childCount; i++)
		{
			if (parentPanel.transform.GetChild(i).gameObject.activeInHierarchy)
			{
				offers.Add(parentPanel.transform.GetChild(i).gameObject);
			}
		}
		return offers;
	}

	void Print()
	{
		GameController controller = scene.controller;
		PrintLog(controller.eventLogText);
		Show("ships", Offers(controller.buyShipParentPanel).Select((offer, i) =>
		{
			ShipEntryScript entry = offer.GetComponent<ShipEntryScript>();
			return string.Format("buy {0}: {1}, {2}, {3}", i + 1, entry.shipName.text, entry.shipHull.text, entry.shipRigging.text);
		}));
		Show("sailors", Offers(controller.hireSailorParentPanel).Select((offer, i) =>
		{
			SailorEntityScript entry = offer.GetComponent<SailorEntityScript>();
			return string.Format("hire {0}: {1}, {2}, {3}, {4}", i + 1, entry.sailorName.text, entry.sailorSeafaring.text, entry.sailorHunting.text, entry.sailorLeadership.text);
		}));
		Show("status", Shown(controller.shipStatusText));
		Show("reason", Shown(scene.gameOver.reasonText));
		Show("count", Shown(scene.gameOver.countText).Select(count => "Count " + count));
		Button[] buttons = { scene.startButton, scene.quitButton, controller.sailButton, controller.portButton };
		string[] names = { "Start", "Quit", "Sail", "Port" };
		// The names and buttons arrays pair up by index.
		string showing = string.Join(", ", names.Where((name, i) => buttons[i].gameObject.activeInHierarchy));
		Show("buttons", new[] { "Buttons: " + (showing == string.Empty ? "none" : showing) });
	}

	static IEnumerable<string> Shown(Text text)
	{
		// A hidden text counts as empty, which makes Show record it as gone and print it again
		// when it comes back, even unchanged.
		return text.gameObject.activeInHierarchy ? Lines(text) : new string[0];
	}

	static List<string> Lines(Text text)
	{
		// Line ends are made the same and blank lines dropped before comparing or printing.
		return text.text.Replace("\r\n", "\n").Split('\n', StringSplitOptions.RemoveEmptyEntries).ToList();
	}

	/// <summary>
	/// Prints a part of the screen when it came into view or changed.
	/// </summary>
	void Show(string part, IEnumerable<string> lines)
	{
		string text = string.Join(Environment.NewLine, lines);
		// Prints only when the part changed and is not empty; for example a status "A", then
		// hidden, then "A" again is printed twice.
		if (text != (shown.TryGetValue(part, out string before) ? before : string.Empty) && text != string.Empty)
		{
			output.WriteLine(text);
		}
		shown[part] = text;
	}

	/// <summary>
	/// Prints the event log's lines that were not printed before; the log drops its oldest lines.
	/// </summary>
	void PrintLog(Text log)
	{
		// Returns without updating logShown, so lines added while the log was hidden are printed
		// once it shows again.
		if (!log.gameObject.activeInHierarchy)
		{
			return;
		}
		List<string> lines = Lines(log);
		// Finds the longest run at the end of the printed lines that starts the current log, then
		// prints what follows: printed [a, b, c] and now [b, c, d] give a run of two, so only d is
		// printed.
		int kept = Math.Min(logShown.Count, lines.Count);
		while (kept > 0 && !logShown.Skip(logShown.Count - kept).SequenceEqual(lines.Take(kept)))
		{
			kept--;
		}
		foreach (string line in lines.Skip(kept))
		{
			output.WriteLine(line);
		}
		logShown = lines;
	}
}
