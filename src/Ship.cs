/*
 * Holds a ship's hull, rigging and crew with their limits, keeping crew in step with crewList as
 * sailors are added, killed or trimmed. RollShip rolls hull and rigging from 1 to 20 as both
 * current and maximum values, and RectifyShip caps them after each turn.
 */
using System.Collections.Generic;
using UnityEngine;

public class Ship
{
    public string name;
    public int hull;
	public int rigging;
	public int crew;
	public int maxCrew;
	public int maxHull;
	public int maxRigging;
	private Dice dice = new Dice();

	public List<Sailor> crewList = new List<Sailor>();

	public void RollShip()
    {
		name = string.Format("Ship {0}", dice.Roll(1, 1000));
		hull = dice.Roll(1,20);
		maxHull = hull;
		rigging = dice.Roll(1,20);
		maxRigging = rigging;
		maxCrew = 20;

	}

	public void AddCrew(Sailor newSailor)
    {
		crewList.Add(newSailor);
		crew++;
	}

	/// <summary>
	/// Removes random sailors, stopping early once none remain, so crew does not drop below zero
	/// here.
	/// </summary>
	public void KillCrew(int numberDead)
    {
		while (numberDead > 0 && crewList.Count > 0)
        {
			int temp = dice.Roll(1, crewList.Count) - 1;
			crewList.RemoveAt(temp);
			crew--;
			numberDead--;
        }
    }

	public void RectifyShip()
    {
		// Crew cap is fixed at 20, matching maxCrew from RollShip; the sailors past it leave the list.
		if (crew > 20)
        {
			crew = 20;
			crewList.RemoveRange(20, crewList.Count - 20);
        }
		if(hull>maxHull)
        {
			hull = maxHull;
        }
		if (rigging > maxRigging)
		{
			rigging = maxRigging;
		}
	}
}
