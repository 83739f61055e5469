/*
 * Runs a turn-based whaling game: NewGame offers five rolled ships and twenty port sailors as UI
 * entries, the player buys a ship and hires crew, and each Sail or Port click then plays one turn.
 * Sail rolls a d6 for a random event, smooth sailing or a whale hunt. Both clicks end in NextTurn,
 * which caps the ship, counts down from 40 turns and checks for a win or loss. Game state lives in
 * public fields shared by these methods, and the Focus methods switch which panels show.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class GameController : MonoBehaviour
{
    /// <summary>
    /// Blubber held; EventModifier can push it negative, NextTurn floors it at 0, and EndGame
    /// compares it with profitBlubber once turns run out.
    /// </summary>
    public int blubberTokens;
    public string whaleType;
    /// <summary>
    /// Hunt rolls whaleStrength as a d8 and catchStrength as a d10; CheckHunt compares each with
    /// its modifier added.
    /// </summary>
    public int whaleStrength;
    public int whaleStrengthModifier;
    /// <summary>
    /// A kill pays whaleBTValue plus whaleBTValueModifier; Hunt resets all three modifiers before
    /// each d20 hunt effect.
    /// </summary>
    public int whaleBTValue;
    public int whaleBTValueModifier;
    public int catchStrength;
    public int catchStrengthModifier;
    /// <summary>
    /// catchSecondChance is cleared only on the rolled path of Hunt, so after a false sighting or a
    /// capture it carries into the next hunt.
    /// </summary>
    public bool catchSecondChance;
    public bool extraHunt;
    public bool falseSighting;
    public bool capture;
    /// <summary>
    /// lowStock turns whale sightings into smooth sailing; overFishing, aged on even turns by
    /// NextTurn, renews lowStock once more.
    /// </summary>
    public bool lowStock;
    public bool overFishing;
    /// <summary>
    /// Target set to twice the crew whenever a sailor is hired; winning needs blubberTokens at
    /// least this high.
    /// </summary>
    public int profitBlubber;
    /// <summary>
    /// Set by BuyShip and read only by AutoRun to decide whether to visit port.
    /// </summary>
    public bool takeOnCrew;

    /// <summary>
    /// Outcome tallies across games; as floats, the divisions in GameResults are not truncated.
    /// NewGame leaves them alone.
    /// </summary>
    public float crewLoss;
    public float hullLoss;
    public float riggingLoss;
    public float blubberLoss;
    public float win;


    private Dice dice = new Dice();

    public List<Ship> ships = new List<Ship>();
    /// <summary>
    /// The player's ship; it starts as an empty Ship so UpdateUI, which runs every frame, has
    /// something to format before one is bought.
    /// </summary>
    public Ship ship = new Ship();

    public List<Sailor> hiredSailors = new List<Sailor>();
    public List<Sailor> portSailors = new List<Sailor>();
    /// <summary>
    /// Whale species numbers 1-4 added by EventModifier case 8; Sail skips sightings of these.
    /// </summary>
    public List<int> extinctSpecies = new List<int>();

    public GameObject buyShipParentPanel;
    public GameObject buyShipPanelPrefab;
    public List<GameObject> buyShipPanels = new List<GameObject>();

    public GameObject hireSailorParentPanel;
    public GameObject hireSailorPrefab;
    public List<GameObject> hireSailorPanels = new List<GameObject>();

    public GameObject eventLogPanel;
    public GameObject shipBuyingPanel;
    public GameObject hireSailorPanel;
    public GameObject gameOverPanel;
    GameOverScript gameOverScript;
    public GameObject startScreenPanel;

    public Button portButton;
    public Button sailButton;
    public Text eventLogText;
    public Text shipStatusText;

    public List<string> eventLog = new List<string>();

    /// <summary>
    /// Turns remaining: 40 at NewGame, one less per NextTurn and a further d6 when blown off
    /// course.
    /// </summary>
    public int turn;

    public List<bool> winLoss = new List<bool>();

    /// <summary>
    /// Replaces the offered ships; the loop counts the argument down, so zero or a negative count
    /// leaves the list empty.
    /// </summary>
    void RollShips(int shipsToRoll)
    {
        ships.Clear();
        for (; shipsToRoll > 0; shipsToRoll--)
        {
            Ship temp = new Ship();
            temp.RollShip();
            ships.Add(temp);
        }
    }

    void RollPortSailors(int sailorsToRoll)
    {
        portSailors.Clear();
        for (; sailorsToRoll > 0; sailorsToRoll--)
        {
            Sailor temp = new Sailor();
            temp.RollSailor();
            portSailors.Add(temp);
        }
    }

    /// <summary>
    /// Spawns one hire entry per port sailor and binds the sailor to it; callers destroy the
    /// previous entries first so the panel shows only the current list.
    /// </summary>
    void PopulateHireSailorPanel()
    {
        foreach (Sailor sailor in portSailors)
        {
            GameObject panel = (GameObject)Instantiate(hireSailorPrefab);
            panel.transform.SetParent(hireSailorParentPanel.transform, false);
            hireSailorPanels.Add(panel);
            SailorEntityScript script = panel.GetComponent<SailorEntityScript>();
            script.sailor = sailor;
            script.Populate();
        }
    }

    void PopulateShipPurchasePanel()
    {
        foreach (Ship ship in ships)
        {
            GameObject panel = (GameObject)Instantiate(buyShipPanelPrefab);
            panel.transform.SetParent(buyShipParentPanel.transform, false);
            buyShipPanels.Add(panel);
            ShipEntryScript script = panel.GetComponent<ShipEntryScript>();
            script.ship = ship;
            script.Populate();
        }
    }

    void Start()
    {
        // GameOverScript sits on the game over panel or a child of it and must be found before
        // EndGame can call it.
        gameOverScript = gameOverPanel.GetComponentInChildren<GameOverScript>();
        FocusStartScreen();
    }

    void Update()
    {
        UpdateUI();
    }

    /// <summary>
    /// Rebuilds the log text from every entry each frame, then removes the oldest four while the
    /// log is over 200, e.g. 203 become 199; the trim shows on the next frame since the text was
    /// built first.
    /// </summary>
    private void UpdateUI()
    {

        string tempText = string.Empty;
        foreach (string eventString in eventLog)
        {
            tempText = tempText + eventString + "\r\n";
        }
        if (eventLog.Count > 200)
        {
            eventLog.RemoveRange(0, 4);
        }
        eventLogText.text = tempText;

        shipStatusText.text = string.Format("Hull {0}/{1}, Rigging {2}/{3}\r\nCrew {4}/{5}, BT {6}/{7}", 
                ship.hull, ship.maxHull, ship.rigging, ship.maxRigging, ship.crew,ship.maxCrew, blubberTokens, profitBlubber);
    }

    /// <summary>
    /// Plays one turn without input: port while crew is under 10 and takeOnCrew is set, otherwise
    /// sail.
    /// </summary>
    void AutoRun()
    {

        if (ship.crew < 10 && takeOnCrew)
        {
            PortButtonClick();
        }
        else
        {
            SailButtonClick();
        }
    }

    /// <summary>
    /// Checks end conditions in fixed order: running out of turns is judged on blubber before crew,
    /// hull or rigging, so a ship that sinks on its last turn still ends as a win or a blubber
    /// loss. Each outcome logs, adds to winLoss and its tally, and shows the game over screen.
    /// </summary>
    void EndGame()
    {
        // Uses <= because being blown off course can skip past zero, e.g. 3 turns left minus 5
        // gives -2, then NextTurn makes -3.
        if (turn <= 0)
        {
            if (blubberTokens >= profitBlubber)
            {
                eventLog.Add(string.Format("Congratulations the cruise was profitable"));
                winLoss.Add(true);
                win++;
                FocusGameOverScreen();
                gameOverScript.GameOver("Congratulations the cruise was profitable");
            }
            else
            {
                eventLog.Add(string.Format("Too bad, your can't pay your debts and lose the ship"));
                winLoss.Add(false);
                blubberLoss++;
                FocusGameOverScreen();
                gameOverScript.GameOver("Too bad, your can't pay your debts and lose the ship");
            }

        }
        else if (ship.crew <= 0)
        {
            eventLog.Add(string.Format("Everyone has died"));
            winLoss.Add(false);
            crewLoss++;
            FocusGameOverScreen();
            gameOverScript.GameOver("Everyone has died");
        }
        else if (ship.hull <= 0)
        {
            eventLog.Add(string.Format("The Ship has sunk"));
            winLoss.Add(false);
            hullLoss++;
            FocusGameOverScreen();
            gameOverScript.GameOver("The Ship has sunk");
        }
        else if (ship.rigging <= 0)
        {
            eventLog.Add(string.Format("The Ship is adrift and the crew starve"));
            winLoss.Add(false);
            riggingLoss++;
            FocusGameOverScreen();
            gameOverScript.GameOver("The Ship is adrift and the crew starve");
        }
    }

    /// <summary>
    /// Shows win and loss rates over all finished games, with each loss cause as a share of losses.
    /// E.g. 3 wins and 1 crew loss give win 75%, loss 25%, crew 100%; with no losses the cause
    /// shares are float 0/0, which is NaN.
    /// </summary>
    void GameResults()
    {
        float loss = crewLoss + hullLoss + riggingLoss + blubberLoss;
        float games = win + loss;
        shipStatusText.text = string.Format("win {0:#0.##%}, loss{1:#0.##%}(crew{2:#0.##%}, hull {3:#0.##%}, rigging{4:#0.##%}, blubber {5:#0.##%}) of {6}",
            win / games, loss / games, crewLoss / loss, hullLoss / loss, riggingLoss / loss, blubberLoss / loss, games);
    }

    /// <summary>
    /// Each Focus method sets every panel and button explicitly, so the previous view never leaks
    /// through; only this log view shows both the port and sail buttons.
    /// </summary>
    void FocusEventLogPanel()
    {
        eventLogPanel.SetActive(true);
        hireSailorPanel.SetActive(false);
        shipBuyingPanel.SetActive(false);
        gameOverPanel.SetActive(false);
        shipStatusText.gameObject.SetActive(true);
        portButton.gameObject.SetActive(true);
        sailButton.gameObject.SetActive(true);
        startScreenPanel.SetActive(false);
    }

    void FocusShipBuyingPanel()
    {
        eventLogPanel.SetActive(false);
        hireSailorPanel.SetActive(false);
        shipBuyingPanel.SetActive(true);
        gameOverPanel.SetActive(false);
        shipStatusText.gameObject.SetActive(false);
        portButton.gameObject.SetActive(false);
        sailButton.gameObject.SetActive(false);
        startScreenPanel.SetActive(false);
    }

    void FocusHireSailorPanel()
    {
        eventLogPanel.SetActive(false);
        hireSailorPanel.SetActive(true);
        shipBuyingPanel.SetActive(false);
        gameOverPanel.SetActive(false);
        shipStatusText.gameObject.SetActive(true);
        portButton.gameObject.SetActive(false);
        sailButton.gameObject.SetActive(true);
        startScreenPanel.SetActive(false);
    }

    void FocusGameOverScreen()
    {
        eventLogPanel.SetActive(false);
        hireSailorPanel.SetActive(false);
        shipBuyingPanel.SetActive(false);
        gameOverPanel.SetActive(true);
        shipStatusText.gameObject.SetActive(false);
        portButton.gameObject.SetActive(false);
        sailButton.gameObject.SetActive(false);
        startScreenPanel.SetActive(false);
    }
    void FocusStartScreen()
    {
        eventLogPanel.SetActive(false);
        hireSailorPanel.SetActive(false);
        shipBuyingPanel.SetActive(false);
        gameOverPanel.SetActive(false);
        shipStatusText.gameObject.SetActive(false);
        portButton.gameObject.SetActive(false);
        sailButton.gameObject.SetActive(false);
        startScreenPanel.SetActive(true);
    }




    public void StartGame()
    {
        FocusStartScreen();
    }

    /// <summary>
    /// Resets a run: clears extinctions, hires, blubber, profit target and stock flags, offers five
    /// ships and twenty port sailors, and sets 40 turns. The ship field and event log carry over,
    /// the ship until BuyShip replaces it.
    /// </summary>
    public void NewGame()
    {
        FocusShipBuyingPanel();

        extinctSpecies.Clear();
        hiredSailors.Clear();


        blubberTokens = 0;
        profitBlubber = 0;
        lowStock = false;
        overFishing = false;
        RollShips(5);
        PopulateShipPurchasePanel();
        // Old hire entries are removed here before new ones are spawned; purchase entries are
        // removed later, in BuyShip.
        foreach (GameObject panel in hireSailorPanels)
        {
            Destroy(panel);
        }
        RollPortSailors(20);
        PopulateHireSailorPanel();

        turn = 40;

        eventLog.Add(string.Format("---------------------------------------------------------------------------------------\r\n" +
            "New Game\r\n" +
            "---------------------------------------------------------------------------------------"));
    }

    /// <summary>
    /// Makes the offered ship the player's ship (the same object its entry holds), logs its stats,
    /// opens hiring and removes all purchase entries. Crew starts at 0, since RollShip sets no
    /// crew.
    /// </summary>
    public void BuyShip(Ship bought)
    {
        ship = bought;
        eventLog.Add(ship.name);
        eventLog.Add("Hull " + ship.hull);
        eventLog.Add("Rigging " + ship.rigging);
        eventLog.Add("Crew " + ship.crew);
        FocusHireSailorPanel();
        takeOnCrew = true;
        foreach (GameObject panel in buyShipPanels)
        {
            Destroy(panel);
        }

    }

    /// <summary>
    /// Hires only while crew is below maxCrew; otherwise the click does nothing.
    /// </summary>
    public void HireSailor(Sailor hiredSailor)
    {
        //add and remove sailor from both lists
        if (ship.crew < ship.maxCrew)
        {
            hiredSailors.Add(hiredSailor);
            ship.AddCrew(hiredSailor);
            // The target is recomputed from the whole crew, e.g. 8 crew after this hire make it
            // 16.
            profitBlubber = ship.crew * 2;
            // Dropping the sailor from the candidates keeps it off the rebuilt panel.
            portSailors.Remove(hiredSailor);

            //clear current panels

            foreach (GameObject panel in hireSailorPanels)
            {
                Destroy(panel);
            }
            PopulateHireSailorPanel();
        }
    }

    /// <summary>
    /// A port visit costs a turn: fresh candidates are rolled, then the turn advances.
    /// </summary>
    public void PortButtonClick()
    {

        TakeOnCrew();

        NextTurn();
    }
    /// <summary>
    /// The sail outcome is resolved before the log view is shown, and NextTurn runs last so its
    /// port button choice overrides the one the log view made.
    /// </summary>
    public void SailButtonClick()
    {

        Sail();
        FocusEventLogPanel();

        NextTurn();
    }

    /// <summary>
    /// Ends a turn: caps the ship at its limits, floors blubber at 0, counts the turn down and
    /// checks for game end before aging stock flags and setting the port button.
    /// </summary>
    void NextTurn()
    {
        ship.RectifyShip();
        if (blubberTokens < 0)
        {
            blubberTokens = 0;
        }
        turn--;
        // EndGame runs first because the port button check below relies on the game over panel it
        // may activate.
        EndGame();
        // Stock flags age on even turns: lowStock clears, then a set overFishing becomes lowStock.
        // E.g. event 5 at turn 25 leaves lowStock set via overFishing when NextTurn reaches 24,
        // and it clears at 22.
        if (turn % 2 == 0)
        {
            if (lowStock)
            {
                lowStock = false;
            }
            if (overFishing)
            {
                overFishing = false;
                lowStock = true;
            }
        }
        // The port button shows only on turns 30, 20 and 10 of a game not over; other turns, turn 0
        // and the game over screen hide it.
        if ((turn % 10 == 0) && turn != 0 && !gameOverPanel.activeSelf)
        {
            portButton.gameObject.SetActive(true);
        }
        else
        {
            portButton.gameObject.SetActive(false);
        }
        eventLog.Add(string.Format("Turns remaining {0}", turn));
    }

    /// <summary>
    /// Replaces the port candidates with 1 to 6 new sailors and opens the hire view; unhired
    /// earlier candidates are lost.
    /// </summary>
    void TakeOnCrew()
    {
        int tempRoll = dice.Roll(1, 6);
        foreach (GameObject panel in hireSailorPanels)
        {
            Destroy(panel);
        }
        RollPortSailors(tempRoll);
        PopulateHireSailorPanel();
        FocusHireSailorPanel();
        eventLog.Add(string.Format("You take on crew at port"));
    }

    /// <summary>
    /// A d6 picks the turn: 1-2 a d20 random event, 3-4 smooth sailing, 5-6 a d4 whale species. An
    /// extinct species or low stock turns a sighting into smooth sailing.
    /// </summary>
    void Sail()
    {
        int tempRoll = dice.Roll(1, 6);


        switch (tempRoll)
        {
            case 1:
            case 2:
                EventModifier(dice.Roll(1, 20));
                break;
            case 3:
            case 4:
                SmoothSailing();
                break;
            case 5:
            case 6:
                int temp = dice.Roll(1, 4);
                if (extinctSpecies.Contains(temp))
                {
                    SmoothSailing();
                }
                else if (lowStock)
                {
                    SmoothSailing();
                }
                else
                {
                    WhaleSighting(temp);
                    eventLog.Add(string.Format("{0} sighted", whaleType));
                    Hunt();
                }
                break;
            default:
                Debug.Log("Sail case failed");
                break;
        }
    }

    /// <summary>
    /// Adds each side's modifier and compares; a tie adds a d4 to both modifiers and recurses until
    /// one side leads. E.g. catch 4 and whale 4 tie, then rolls 3 and 1 give 7 against 5, a kill.
    /// The added modifiers persist for later calls in the same hunt.
    /// </summary>
    bool CheckHunt()
    {
        int tempCatch = catchStrength + catchStrengthModifier;
        int tempStrength = whaleStrength + whaleStrengthModifier;
        if (tempCatch > tempStrength)
        {
            return true;
        }
        else if (tempStrength > tempCatch)
        {
            return false;
        }
        else
        {
            catchStrengthModifier += dice.Roll(1, 4);
            whaleStrengthModifier += dice.Roll(1, 4);
            return CheckHunt();
        }
    }

    /// <summary>
    /// Resolves one sighting: resets the modifiers and applies one d20 hunt effect. A false
    /// sighting then gives nothing, a capture pays outright, and otherwise a d10 catch meets a d8
    /// whale, with a second chance rerolling only the catch. Pay is whale value plus modifier, e.g.
    /// a Beluga's 2 with -1 gives 1.
    /// </summary>
    void Hunt()
    {
        catchStrengthModifier = 0;
        whaleStrengthModifier = 0;
        whaleBTValueModifier = 0;
        HuntModifiers(dice.Roll(1, 20));
        // The nested Hunt resolves fully first, so its log lines come before the "Another" line;
        // this hunt then continues with the modifiers and flags the nested one left, its own
        // effect having been only the extra hunt.
        if (extraHunt)
        {
            extraHunt = false;
            Hunt();
            eventLog.Add(string.Format("Another {0} sighted", whaleType));
        }
        if (falseSighting)
        {
            falseSighting = false;
            eventLog.Add(string.Format("The lookout, getting into the grog, mistook some flotsam for a whale"));
        }
        else if (capture)
        {
            capture = false;
            int temp = whaleBTValue + whaleBTValueModifier;
            blubberTokens = blubberTokens + temp;
            eventLog.Add(string.Format("You kill the whale and gain {0} blubber", temp));
        }
        else
        {
            whaleStrength = dice.Roll(1, 8);
            catchStrength = dice.Roll(1, 10);
            if (CheckHunt())
            {
                catchSecondChance = false;
                int temp = whaleBTValue + whaleBTValueModifier;
                blubberTokens = blubberTokens + temp;
                eventLog.Add(string.Format("You kill the whale and gain {0} blubber", temp));
            }
            else if (!CheckHunt() && catchSecondChance)
            {
                // Reached only when the first CheckHunt lost with a second chance held; evaluating
                // it again gives the same false, since a loss leaves no tie to reroll.
                catchSecondChance = false;
                catchStrength = dice.Roll(1, 10);
                if (CheckHunt())
                {
                    int temp = whaleBTValue + whaleBTValueModifier;
                    blubberTokens = blubberTokens + temp;
                    eventLog.Add(string.Format("You kill the whale and gain {0} blubber", temp));
                }
                else
                {
                    eventLog.Add(string.Format("The whale escapes"));
                }
            }
            else if (!CheckHunt())
            {
                eventLog.Add(string.Format("The whale escapes"));
            }
        }
    }

    void SmoothSailing()
    {
        eventLog.Add("Smooth Sailing allows minor repairs to the hull and rigging");
        ship.hull++;
        ship.rigging++;
    }

    /// <summary>
    /// Maps a d4 to a species name and its blubber value; any other value leaves the previous
    /// whale's values in place.
    /// </summary>
    void WhaleSighting(int diceRoll)
    {

        switch (diceRoll)
        {
            case 1:
                whaleType = "Sperm Whale";
                whaleBTValue = 5;
                break;
            case 2:
                whaleType = "Right Whale";
                whaleBTValue = 4;
                break;
            case 3:
                whaleType = "Finback Whale";
                whaleBTValue = 3;
                break;
            case 4:
                whaleType = "Beluga Whale";
                whaleBTValue = 2;
                break;
            default:
                Debug.Log("Whale Sighting case failed");
                break;
        }
    }



    /// <summary>
    /// Applies one d20 effect to the coming hunt; flags set here are cleared by Hunt, and its
    /// modifiers are reset before each hunt.
    /// </summary>
    void HuntModifiers(int diceRoll)
    {
        // Cases assign rather than add, as the reset in Hunt leaves only one effect per hunt; case
        // 6 kills crew without a log entry.
        switch (diceRoll)
        {
            case 1:
                catchStrengthModifier = dice.Roll(1,4);
                break;
            case 2:
                falseSighting = true;
                break;
            case 3:
                whaleBTValueModifier = 1;
                break;
            case 4:
                whaleStrengthModifier = dice.Roll(1, 4);
                break;
            case 5:
                whaleStrengthModifier = dice.Roll(1, 6);
                break;
            case 6:
                ship.KillCrew(dice.Roll(1,4));
                break;
            case 7:
                catchStrengthModifier = dice.Roll(1, 6);
                break;
            case 8:
                catchStrengthModifier = 2;
                break;
            case 9:
                catchStrengthModifier = dice.Roll(1, 4);
                break;
            case 10:
                capture = true;
                break;
            case 11:
                whaleBTValueModifier = 1;
                break;
            case 12:
                catchSecondChance = true;
                break;
            case 13:
                whaleBTValueModifier = 1;
                break;
            case 14:
                whaleBTValueModifier = -1;
                break;
            case 15:
                catchSecondChance = true;
                break;
            case 16:
                extraHunt = true;
                break;
            case 17:
                extraHunt = true;
                break;
            case 18:
                whaleBTValueModifier = -1;
                break;
            case 19:
                whaleBTValueModifier = -1;
                break;
            case 20:
                whaleBTValueModifier = 1;
                break;
            default:
                Debug.Log("Hunt Modifier case failed");
                break;
        }
    }

    /// <summary>
    /// Applies one d20 voyage event and logs it. Hull, rigging and blubber may leave their bounds
    /// here; NextTurn caps hull and rigging and floors blubber, while EndGame catches hull or
    /// rigging at or below zero.
    /// </summary>
    void EventModifier(int diceRoll)
    {
        switch (diceRoll)
        {
            case 1:
                int iceDamage = dice.Roll(1, 4);
                ship.hull = ship.hull - iceDamage;
                eventLog.Add(string.Format("Pack Ice damages the hull {0}", iceDamage));
                break;
            case 2:
                int stormRiggingLost = dice.Roll(1, 4);
                int stormCrewLost = dice.Roll(1, 4);
                ship.rigging = ship.rigging - stormRiggingLost;
                ship.KillCrew(stormCrewLost);
                eventLog.Add(string.Format("A storm sweeps {0} crew overboard and destroys {1} Rigging", stormCrewLost, stormRiggingLost));
                break;
            case 3:
                int turnsLost = dice.Roll(1, 6);
                turn = turn - turnsLost;
                eventLog.Add(string.Format("Ship blown off course, lose {0} turns", turnsLost));
                break;
            case 4:
                int badLuckRoll = dice.Roll(1, 8);
                if (badLuckRoll < 5)
                {
                    int badLuckCrewLost = dice.Roll(1, 4);
                    ship.KillCrew(badLuckCrewLost);
                    eventLog.Add(string.Format("Bad Luck {0} crew were lost", badLuckCrewLost));
                }
                else
                {
                    int badLuckBlubberLost = dice.Roll(1, 4);
                    blubberTokens = blubberTokens - badLuckBlubberLost;
                    eventLog.Add(string.Format("Bad luck {0} blubber  lost", badLuckBlubberLost));
                }
                break;
            case 5:
                // Sets both flags, so low stock outlasts the next even-turn aging, unlike case 7.
                lowStock = true;
                overFishing = true;
                eventLog.Add(string.Format("Over fishing has reduced regional whale stocks"));
                break;
            case 6:
                int dangerRoll = dice.Roll(1, 6);
                if (dangerRoll > 3)
                {
                    int dangerCrewLost = dice.Roll(1, 4);
                    ship.KillCrew(dangerCrewLost);
                    eventLog.Add(string.Format("Dangerous voyage {0} crew Lost", dangerCrewLost));
                }
                else
                {
                    int dangerBlubberLost = dice.Roll(1, 4);
                    blubberTokens = blubberTokens - dangerBlubberLost;
                    eventLog.Add(string.Format("Dangerous voyage {0} blubber Lost", dangerBlubberLost));
                }
                break;
            case 7:
                lowStock = true;
                eventLog.Add(string.Format("Over fishing has reduced local whale stocks"));
                break;
            case 8:
                // A species can be added more than once; Sail only checks membership.
                // WhaleSighting here also overwrites the current whale fields.
                int species = dice.Roll(1, 4);
                extinctSpecies.Add(species);
                WhaleSighting(species);
                eventLog.Add(string.Format("The {0} has been hunted to extinction", whaleType));
                break;
            case 9:
                // Recruits bypass maxCrew and do not raise profitBlubber; RectifyShip trims the
                // crew back to 20.
                int recruits = dice.Roll(1, 6);
                for (int i = 0; i < recruits; i++)
                {
                    Sailor recruit = new Sailor();
                    recruit.RollSailor();
                    ship.AddCrew(recruit);
                }
                eventLog.Add(string.Format("Recruit {0} crew", recruits));
                break;
            case 10:
                int salvage = dice.Roll(1, 6);
                blubberTokens = blubberTokens + salvage;
                eventLog.Add(string.Format("Salvage {0} blubber from a derelict ship", salvage));
                break;
            case 11:
                blubberTokens = blubberTokens - 3;
                eventLog.Add(string.Format("3 blubber are taken for the war effort"));
                break;
            case 12:
                int fellowHullRepair = dice.Roll(1, 6);
                ship.hull = ship.hull + fellowHullRepair;
                int fellowRiggingRepair = dice.Roll(1, 6);
                ship.rigging = ship.rigging + fellowRiggingRepair;
                eventLog.Add(string.Format("A fellow whaling ship helps you repair {0} hull and {1} rigging", fellowHullRepair, fellowRiggingRepair));
                break;
            case 13:
                blubberTokens = 0;
                eventLog.Add(string.Format("A passing war ship confiscates all your blubber"));
                break;
            case 14:
                int fairHullRepair = dice.Roll(1, 4);
                ship.hull = ship.hull + fairHullRepair;
                int fairRiggingRepair = dice.Roll(1, 4);
                ship.rigging = ship.rigging + fairRiggingRepair;
                eventLog.Add(string.Format("Fair weather allows you to repair {0} hull and {1} rigging", fairHullRepair, fairRiggingRepair));
                break;
            case 15:
                ship.hull = ship.maxHull;
                ship.rigging = ship.maxRigging;
                eventLog.Add(string.Format("Experienced sailors fully repair you ship"));
                break;
            case 16:
                blubberTokens = 0;
                int piratesCrewKilled = dice.Roll(1, 4);
                ship.KillCrew(piratesCrewKilled);
                eventLog.Add(string.Format("Pirates steal all your blubber and kill {0} crew", piratesCrewKilled));
                break;
            case 17:
                int shoalDamage = dice.Roll(1, 6);
                ship.hull = ship.hull - shoalDamage;
                eventLog.Add(string.Format("you hit a shoal doing {0} damage to the hull", shoalDamage));
                break;
            case 18:
                int cargoBlubberLost = dice.Roll(1, 6);
                blubberTokens = blubberTokens - cargoBlubberLost;
                eventLog.Add(string.Format("loose cargo washed {0} blubber overboard", cargoBlubberLost));
                if (blubberTokens < 0)
                {
                    blubberTokens = 0;
                }
                break;
            case 19:
                int strikeDamage = dice.Roll(1, 4);
                ship.hull = ship.hull - strikeDamage;
                eventLog.Add(string.Format("A whale strike does {0} damage to the hull", strikeDamage));
                break;
            case 20:
                int illnessCrewLost = dice.Roll(1, 4);
                ship.KillCrew(illnessCrewLost);
                eventLog.Add(string.Format("Illness takes {0} crew", illnessCrewLost));
                break;
            default:
                Debug.Log("Event case failed");
                break;
        }
    }
}
