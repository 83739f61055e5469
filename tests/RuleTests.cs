// The rules under the jobs: dice, the ship's crew and caps, the hunt, the turn and the game's end.
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class RuleTests
{
	/// <summary>
	/// What is printed is not checked here.
	/// </summary>
	readonly Player player = new Player(new StringWriter());
	GameController controller { get { return player.scene.controller; } }

	public RuleTests()
	{
		// The tests work on the state this first frame leaves, such as the controller's ship.
		player.Frame(null);
	}

	static object Call(object target, string method, params object[] arguments)
	{
		// Reaches the controller's non-public instance methods by name, passing the arguments in
		// order.
		return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, arguments);
	}

	[Fact]
	public void DiceSumNDiceAndNoDiceStillRollsOne()
	{
		Dice dice = new Dice();
		int[] single = Enumerable.Range(0, 1000).Select(i => dice.Roll(1, 6)).ToArray();
		// A thousand single rolls are expected to show every face from 1 to 6.
		Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, single.Distinct().OrderBy(roll => roll));
		Assert.All(Enumerable.Range(0, 1000), i => Assert.InRange(dice.Roll(3, 6), 3, 18));
		Assert.All(Enumerable.Range(0, 100), i => Assert.InRange(dice.Roll(0, 6), 1, 6));
	}

	[Fact]
	public void KillCrewStopsAtNoCrewAndRectifyShipCaps()
	{
		// Hull and rigging start above their caps so that RectifyShip has something to cut.
		Ship ship = new Ship { maxHull = 5, maxRigging = 4, hull = 9, rigging = 9 };
		ship.AddCrew(new Sailor());
		ship.AddCrew(new Sailor());
		// Killing five of two is expected to stop at no crew with an empty list.
		ship.KillCrew(5);
		Assert.Equal(0, ship.crew);
		Assert.Empty(ship.crewList);

		for (int i = 0; i < 25; i++)
		{
			ship.AddCrew(new Sailor());
		}
		ship.RectifyShip();
		// 25 crew are cut to 20, hull 9 to its cap of 5 and rigging 9 to 4.
		Assert.Equal(new[] { 20, 5, 4 }, new[] { ship.crew, ship.hull, ship.rigging });
		ship.crew = 3;
		ship.hull = 2;
		ship.RectifyShip();
		// Values under their caps are expected to stay as they are.
		Assert.Equal(new[] { 3, 2, 4 }, new[] { ship.crew, ship.hull, ship.rigging });
	}

	[Fact]
	public void ATiedHuntAddsADieToBothUntilOneSideWins()
	{
		// Both sides tie at 4 plus 0 before the hunt is judged.
		controller.catchStrength = controller.whaleStrength = 4;
		controller.catchStrengthModifier = controller.whaleStrengthModifier = 0;
		bool caught = (bool)Call(controller, "CheckHunt");
		int catchTotal = controller.catchStrength + controller.catchStrengthModifier;
		int whaleTotal = controller.whaleStrength + controller.whaleStrengthModifier;
		Assert.Equal(catchTotal > whaleTotal, caught);
		Assert.NotEqual(catchTotal, whaleTotal);
		Assert.True(controller.catchStrengthModifier > 0 && controller.whaleStrengthModifier > 0);
	}

	[Fact]
	public void EachHuntStartsWithNoBlubberValueModifier()
	{
		controller.ship.crew = 20;
		for (int hunt = 0; hunt < 20; hunt++)
		{
			// Set to 5 before each hunt; ending in -1 to 1 shows that Hunt does not build on the
			// earlier value.
			controller.whaleBTValueModifier = 5;
			Call(controller, "Hunt");
			Assert.InRange(controller.whaleBTValueModifier, -1, 1);
		}
	}

	[Fact]
	public void RecruitingAddsRolledSailorsToTheCrew()
	{
		controller.ship.AddCrew(new Sailor());
		// Event 9 with one sailor aboard is expected to recruit one to six more, with the log
		// naming the number recruited.
		Call(controller, "EventModifier", 9);
		Assert.InRange(controller.ship.crew, 2, 7);
		Assert.Equal(controller.ship.crew, controller.ship.crewList.Count);
		Assert.Equal(string.Format("Recruit {0} crew", controller.ship.crew - 1), controller.eventLog.Last());
	}

	[Fact]
	public void EvenTurnsAgeTheStockFlagsAndTurnsOfTenShowPortUntilTheGameIsOver()
	{
		controller.ship = new Ship { crew = 1, hull = 1, maxHull = 1, rigging = 1, maxRigging = 1 };
		controller.lowStock = controller.overFishing = true;
		// From 13 the three calls are expected to reach 10: overFishing clears on the first,
		// lowStock on the third, when Port shows.
		controller.turn = 13;
		Call(controller, "NextTurn");
		Assert.Equal(new[] { true, false }, new[] { controller.lowStock, controller.overFishing });
		Call(controller, "NextTurn");
		Assert.True(controller.lowStock);
		Assert.False(controller.portButton.gameObject.activeSelf);
		Call(controller, "NextTurn");
		Assert.False(controller.lowStock);
		Assert.True(controller.portButton.gameObject.activeSelf);

		// A game over on a turn of ten shows no Port over the game over screen.
		controller.ship.crew = 0;
		// From 21 the turn reaches 20, a turn of ten, but with no crew left the game ends instead.
		controller.turn = 21;
		Call(controller, "NextTurn");
		Assert.True(controller.gameOverPanel.activeSelf);
		Assert.False(controller.portButton.gameObject.activeSelf);
	}

	[Theory]
	[InlineData(0, 0, 0, 0, 2, "Congratulations the cruise was profitable")]
	[InlineData(0, 0, 0, 0, 1, "Too bad, your can't pay your debts and lose the ship")]
	[InlineData(1, 0, 0, 0, 2, "Everyone has died")]
	[InlineData(1, 1, 0, 0, 2, "The Ship has sunk")]
	[InlineData(1, 1, 1, 0, 2, "The Ship is adrift and the crew starve")]
	public void EndGameJudgesTurnsThenCrewThenHullThenRigging(int turn, int crew, int hull, int rigging, int blubber, string reason)
	{
		// Turn 0 has blubber against the profit of 2 decide; otherwise crew, then hull, then
		// rigging at zero each give their own reason.
		controller.turn = turn;
		controller.ship = new Ship { crew = crew, hull = hull, rigging = rigging };
		controller.blubberTokens = blubber;
		controller.profitBlubber = 2;
		Call(controller, "EndGame");
		// The expected text holds "\r\n" on every platform.
		Assert.Equal("Game Over\r\n" + reason, player.scene.gameOver.reasonText.text);
		Assert.True(controller.gameOverPanel.activeSelf);
	}
}
