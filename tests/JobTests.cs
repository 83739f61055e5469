// One short test a job of the game, played through the example's scene and frame step, with time
// moved on by the test.
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
	readonly StringWriter output = new StringWriter();
	readonly Player player;
	GameController controller { get { return player.scene.controller; } }

	public JobTests()
	{
		player = new Player(output);
		// This first frame runs the scripts' Start; its printing stays in output for the launch
		// test, which reads output directly.
		player.Frame(null);
	}

	string Frame(string command)
	{
		// Each step returns only what that frame printed.
		output.GetStringBuilder().Clear();
		// More than a second goes by each frame; the game over test expects the count to drop by
		// one a frame.
		Time.time += 1.1f;
		player.Frame(command);
		return output.ToString();
	}

	static int Offers(string printed, string kind)
	{
		// Multiline makes ^ match at each printed line, so this counts lines such as "buy 3: ".
		return Regex.Matches(printed, "^" + kind + " \\d+: ", RegexOptions.Multiline).Count;
	}

	/// <summary>
	/// Starts a game and buys its first ship, made sturdy so that one sail can't end the voyage.
	/// </summary>
	string Buy()
	{
		Frame("start");
		// Set before buying, as the bought ship's log lines are expected to read Hull 20 and
		// Rigging 20.
		controller.ships[0].hull = controller.ships[0].maxHull = 20;
		controller.ships[0].rigging = controller.ships[0].maxRigging = 20;
		return Frame("buy 1");
	}

	/// <summary>
	/// Hires the first offer that many times; five crew outlive any one sail, which kills four at most.
	/// </summary>
	void Hire(int sailors)
	{
		// Each hire takes whatever offer is first at the time.
		for (; sailors > 0; sailors--)
		{
			Frame("hire 1");
		}
	}

	[Fact]
	public void LaunchShowsTheStartScreenAndRefusesHiddenButtons()
	{
		// At launch only the button line is printed.
		Assert.Equal("Buttons: Start, Quit" + Environment.NewLine, output.ToString());
		Assert.Equal("Sail is not shown" + Environment.NewLine, Frame("sail"));
		Assert.True(controller.startScreenPanel.activeSelf);
	}

	[Fact]
	public void StartOffersFiveShipsAndTwentySailors()
	{
		string printed = Frame("start");
		Assert.Equal(5, Offers(printed, "buy"));
		for (int i = 0; i < 5; i++)
		{
			Ship ship = controller.ships[i];
			Assert.Contains(string.Format("buy {0}: {1}, Hull {2}, Rigging {3}", i + 1, ship.name, ship.hull, ship.rigging), printed);
		}
		Assert.Equal(20, controller.portSailors.Count);
		Assert.Equal(40, controller.turn);
		Assert.Contains("New Game", controller.eventLog.Last());
		Assert.Contains("Buttons: none", printed);
		// The start screen is hidden once a game starts, so Quit is refused.
		Assert.Equal("Quit is not shown" + Environment.NewLine, Frame("quit"));
	}

	[Fact]
	public void BuyMakesTheShipTheVoyagesAndShowsTheHireScreen()
	{
		string printed = Buy();
		Ship ship = controller.ships[0];
		Assert.Same(ship, controller.ship);
		Assert.Equal(new[] { ship.name, "Hull 20", "Rigging 20", "Crew 0" }, controller.eventLog.Skip(controller.eventLog.Count - 4));
		Assert.Equal(20, Offers(printed, "hire"));
		Assert.Contains("Buttons: Sail", printed);
		// The ship offers are expected to be gone once a ship is bought.
		Assert.Equal("No ship offer 1 is shown" + Environment.NewLine, Frame("buy 1"));
	}

	[Fact]
	public void HireJoinsTheCrewUntilItIsFull()
	{
		Buy();
		// Offer 3 is expected to be the third of the port's sailors, as the hire list follows
		// their order.
		Sailor sailor = controller.portSailors[2];
		string printed = Frame("hire 3");
		Assert.Equal(new[] { sailor }, controller.ship.crewList);
		Assert.Equal(2, controller.profitBlubber);
		Assert.DoesNotContain(sailor, controller.portSailors);
		Assert.Equal(19, Offers(printed, "hire"));
		Assert.Contains("Crew 1/20, BT 0/2", printed);

		// With a full crew the next hire is expected to add nobody, leave 19 sailors in port and
		// hide the hire list.
		controller.ship.crew = 20;
		Assert.Equal(0, Offers(Frame("hire 1"), "hire"));
		Assert.Equal(20, controller.ship.crew);
		Assert.Equal(19, controller.portSailors.Count);
	}

	[Fact]
	public void SailPlaysOneTurn()
	{
		Buy();
		Hire(5);
		string printed = Frame("sail");
		// One sail is expected to take the turn from 40 down by one to seven.
		Assert.InRange(controller.turn, 33, 39);
		Assert.Contains(controller.ship.name + Environment.NewLine, printed);
		Assert.EndsWith("Turns remaining " + controller.turn, controller.eventLog.Last());
		Assert.Contains(controller.eventLog.Last() + Environment.NewLine, printed);
		Assert.Contains(string.Format("Crew {0}/20, BT {1}/10", controller.ship.crew, controller.blubberTokens), controller.shipStatusText.text);
	}

	[Fact]
	public void PortOffersNewSailorsOnTurnsOfTen()
	{
		Buy();
		Hire(5);
		// A sail loses turns now and then, so it is tried until it lands on turn 30; only the last
		// try can kill crew or damage the hull.
		for (int tries = 0; tries < 10 && controller.turn != 30; tries++)
		{
			// Reset before each try so every sail starts from 31.
			controller.turn = 31;
			Frame("sail");
		}
		Assert.Contains("Buttons: Sail, Port", output.ToString());
		string printed = Frame("port");
		// Going into port costs a turn: 30 becomes 29.
		Assert.Equal(29, controller.turn);
		Assert.InRange(controller.portSailors.Count, 1, 6);
		Assert.Equal(controller.portSailors.Count, Offers(printed, "hire"));
		Assert.Contains("Buttons: Sail", printed);
		Assert.Equal("Port is not shown" + Environment.NewLine, Frame("port"));
	}

	[Fact]
	public void GameOverCountsDownAndXStartsTheNextGame()
	{
		Buy();
		// Turn 1 makes the next sail end the game; the frame after it shows the count from 10.
		controller.turn = 1;
		string printed = Frame("sail") + Frame(null);
		Assert.Contains("Game Over" + Environment.NewLine + "Congratulations the cruise was profitable", printed);
		Assert.Contains("Count 10", printed);
		for (int count = 9; count > 0; count--)
		{
			// The count is expected to drop by one each frame and then give way to the start
			// screen.
			Assert.Equal("Count " + count + Environment.NewLine, Frame(null));
		}
		Assert.Equal("Buttons: Start, Quit" + Environment.NewLine, Frame(null));

		Buy();
		controller.turn = 1;
		Frame("sail");
		Frame(null);
		// X during the game over screen is expected to start a new game with five ship offers.
		Assert.Equal(5, Offers(Frame("x"), "buy"));
		// The hire screen holds only this game's sailors.
		Assert.Equal(20, Offers(Frame("buy 1"), "hire"));
	}

	[Fact]
	public void QuitEndsTheProgram()
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		// Debug.Log writes to the console, so the console is swapped to catch it and restored in
		// finally even if the frame throws.
		Console.SetOut(log);
		try
		{
			Frame("quit");
		}
		finally
		{
			Console.SetOut(console);
		}
		// Set through Application.quitting, which the Player subscribes to.
		Assert.True(player.quit);
		Assert.Equal("quit button clicked" + Environment.NewLine, log.ToString());
	}
}
