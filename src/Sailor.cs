/*
 * Holds a randomly rolled sailor: a numbered name and three skills, each the sum of five d20 rolls
 * (5 to 100).
 */
using UnityEngine;

public class Sailor
{
    public string sailorName;
    public float seafaringSkill;
    public float huntingSkill;
    public float leadershipSkill;
	private Dice dice = new Dice();


	public void RollSailor()
    {
		sailorName = string.Format("Sailor {0}", dice.Roll(1, 1000));
		seafaringSkill = dice.Roll(5, 20);
		huntingSkill = dice.Roll(5, 20);
		leadershipSkill = dice.Roll(5, 20);
	}
}
