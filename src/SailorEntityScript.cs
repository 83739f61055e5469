/*
 * UI entry for one sailor on the hire panel: GameController assigns sailor and calls Populate to
 * fill the texts, and the hire button passes that sailor back to GameController.HireSailor.
 */
using UnityEngine;
using UnityEngine.UI;

public class SailorEntityScript : MonoBehaviour
{
	GameController gameController;
	public Sailor sailor;
	public Text sailorName;
	public Text sailorSeafaring;
	public Text sailorHunting;
	public Text sailorLeadership;


	public void Populate()
	{
		sailorName.text = sailor.sailorName;
		sailorSeafaring.text = string.Format("Seafaring {0}" , sailor.seafaringSkill) ;
		sailorHunting.text = string.Format("Hunting {0}", sailor.huntingSkill);
		sailorLeadership.text = string.Format("Leadership {0}", sailor.leadershipSkill);
	}

	public void HireButtonClick()
	{

		gameController.HireSailor(sailor);
	}

	void Start()
	{

		gameController = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

	}
}
