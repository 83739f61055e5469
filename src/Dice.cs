/*
 * Sums numberOfDice random rolls of 1 to diceSize; Random.Range excludes its upper bound, hence
 * the +1.
 */
using UnityEngine;

public class Dice
{

    public int Roll(int numberOfDice, int diceSize)
    {
        int temp = 0;


        temp = Random.Range(1, diceSize + 1);

        if (numberOfDice > 1)
        {
            temp += Roll((numberOfDice - 1), diceSize);
        }


        return temp;
    }

}
