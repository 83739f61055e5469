using UnityEngine;

public class Dice
{

    /// <summary>
    /// Sums numberOfDice rolls by recursion; zero or negative still rolls once.
    /// </summary>
    public int Roll(int numberOfDice, int diceSize)
    {
        int temp = 0;


        // Random.Range with float bounds can return the upper bound, so a roll of diceSize + 1 is
        // possible before the cast truncates.
        temp = (int)Random.Range(1.0f, diceSize + 1.0f);

        if (numberOfDice > 1)
        {
            temp += Roll((numberOfDice - 1), diceSize);
        }


        return temp;
    }

}
