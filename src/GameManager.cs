/*
 * Runs a board game scene: Start copies the player setup from InGameData into the seat icons and
 * names, ThrowButtonPressed launches the physics die, LateUpdate waits for the die to stop and has
 * the Dice move the current player, and SetPlayerTurnImage passes the turn on, skips finished
 * players and ends the game. The turn counter currentplayer is 1-based, while pm, playerturnImage
 * and the Dice move call use 0-based seats. Once enough players reach a count of 100, ExposeWinner
 * fills the result slots from winnerlist and hides unused rows. In computer mode the die is thrown
 * automatically for seat 2.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    [SerializeField]
    public GameObject Dice;

    [SerializeField]
    public Transform DiceStartPos;

    Rigidbody Drb;

    Dice dice;

    private int currentplayer;

    /// <summary>
    /// One movement component per seat, indexed from 0; the win checks treat a count of 100 as a
    /// finished player.
    /// </summary>
    public PlayerMovement[] pm;

    /// <summary>
    /// Bounds for the random strength of a throw; the same value pushes the die forward and scales
    /// its spin.
    /// </summary>
    public float startforce, endforce;

    public float start1, end1;

    public Button throwdice;

    /// <summary>
    /// Set 0.4 seconds after a throw and cleared by LateUpdate once the die stops, so each throw
    /// moves a player only once.
    /// </summary>
    public bool isthrowed;

    /// <summary>
    /// Number of seats in play, taken from InGameData.playercount but forced to 2 in computer mode.
    /// </summary>
    int playermodule;

    /// <summary>
    /// Character sprites indexed by the stored character numbers; index 10 is the computer's icon.
    /// </summary>
    public Sprite[] Character;

    public SpriteRenderer[] playerhead;
    public Image[] playerheadimg;
    public Image[] playerturnImage;


    public Text[] playername;

    public GameObject winner;
    /// <summary>
    /// Result slots, with slot 0 as first place; winnerimage uses the same slots.
    /// </summary>
    public Text[] winnwetext;
    public Image[] winnerimage;


    /// <summary>
    /// Result rows per seat; rows for seats that are not in play are hidden on the results screen.
    /// </summary>
    public GameObject[] playerfield;
    /// <summary>
    /// Holds 1-based player numbers in finishing order. ExposeWinner reads the first entries as the
    /// placings, so the list must be filled when the game ends.
    /// </summary>
    public List<int> winnerlist = new List<int>();

    AudioManager ad;


    /// <summary>
    /// img[0] marks an idle seat and img[1] marks the seat whose turn it is.
    /// </summary>
    public Sprite[] img;

    public GameObject SettingsStart;

    public GameObject GameUI;

    /// <summary>
    /// Each player missing from winnerlist goes to the last slot for the player count (slot 1, 2 or
    /// 3), and the finishers then fill slots from 0 upward. For example, with three players and
    /// winnerlist {2, 3}, player 1 goes to slot 2, player 2 to slot 0 and player 3 to slot 1. It
    /// reads winnerlist[0] up to winnerlist[playermodule-2], so those entries must exist.
    /// </summary>
    public void ExposeWinner()
    {
        ad.PlayWin();


        // Computer mode has only two seats, so the third and fourth result rows are hidden.
        if (InGameData.iscomputermode)
        {
            playerfield[2].SetActive(false);
            playerfield[3].SetActive(false);
        }

        if (playermodule == 2)
        {
            if (!winnerlist.Contains(1))
            {
                Looser(1, 1);
            }
            if (!winnerlist.Contains(2))
            {
                Looser(2, 1);
            }
            firstwinner();
            playerfield[2].SetActive(false);
            playerfield[3].SetActive(false);
        }

        if (playermodule == 3)
        {
            if (!winnerlist.Contains(1))
            {
                Looser(1, 2);
            }
            if (!winnerlist.Contains(2))
            {
                Looser(2, 2);
            }
            if (!winnerlist.Contains(3))
            {
                Looser(3, 2);
            }

            firstwinner();
            secondwinner();
            playerfield[3].SetActive(false);
        }


        if (playermodule == 4)
        {

            if (!winnerlist.Contains(1))
            {
                Looser(1, 3);
            }
            if (!winnerlist.Contains(2))
            {
                Looser(2, 3);
            }
            if (!winnerlist.Contains(3))
            {
                Looser(3, 3);
            }
            if (!winnerlist.Contains(4))
            {
                Looser(4, 3);
            }

            firstwinner();
            secondwinner();
            ThirdWinner();
        }


        FindObjectOfType<AdsManager>().PlayAd();

    }



    private void Update()
    {
        // The A key shows an ad directly.
        if (Input.GetKeyDown(KeyCode.A))
        {
            FindObjectOfType<AdsManager>().PlayAd();
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {

            // GameObject.Find only returns active objects, so these lookups succeed only if the
            // panels are active when they are searched for.
            if (SettingsStart == null)
            {
                SettingsStart = GameObject.Find("SettingsStart");
            }
            if (GameUI == null)
            {
                GameUI = GameObject.Find("GameUI");
            }
            // Escape closes an open settings panel and brings back the game UI; otherwise it
            // returns to scene 1.
            if (SettingsStart.activeSelf)
            {
                //back to level
                
                SettingsStart.SetActive(false);
                GameUI.SetActive(true);

            }
            else
            {
                LoadLevel(1);
            }



        }
    }

    /// <summary>
    /// Writes the name and icon of winnerlist[0] into slot 0; secondwinner and ThirdWinner do the
    /// same for the next two places.
    /// </summary>
    void firstwinner()
    {
        switch (winnerlist[0])
        {
            case 1:
                winnwetext[0].text = InGameData.player1name;
                winnerimage[0].sprite = Character[InGameData.player1char];
                break;
            case 2:
                winnwetext[0].text = InGameData.player2name;
                winnerimage[0].sprite = Character[InGameData.player2char];
                break;
            case 3:
                winnwetext[0].text = InGameData.player3name;
                winnerimage[0].sprite = Character[InGameData.player3char];
                break;
            case 4:
                winnwetext[0].text = InGameData.player4name;
                winnerimage[0].sprite = Character[InGameData.player4char];
                break;
        }
    }
    void secondwinner()
    {
        switch (winnerlist[1])
        {
            case 1:
                winnwetext[1].text = InGameData.player1name;
                winnerimage[1].sprite = Character[InGameData.player1char];
                break;
            case 2:
                winnwetext[1].text = InGameData.player2name;
                winnerimage[1].sprite = Character[InGameData.player2char];
                break;
            case 3:
                winnwetext[1].text = InGameData.player3name;
                winnerimage[1].sprite = Character[InGameData.player3char];
                break;
            case 4:
                winnwetext[1].text = InGameData.player4name;
                winnerimage[1].sprite = Character[InGameData.player4char];
                break;
        }
    }

    void ThirdWinner()
    {
        switch (winnerlist[2])
        {
            case 1:
                winnwetext[2].text = InGameData.player1name;
                winnerimage[2].sprite = Character[InGameData.player1char];
                break;
            case 2:
                winnwetext[2].text = InGameData.player2name;
                winnerimage[2].sprite = Character[InGameData.player2char];
                break;
            case 3:
                winnwetext[2].text = InGameData.player3name;
                winnerimage[2].sprite = Character[InGameData.player3char];
                break;
            case 4:
                winnwetext[2].text = InGameData.player4name;
                winnerimage[2].sprite = Character[InGameData.player4char];
                break;
        }
    }





    /// <summary>
    /// _no is the player number (1 to 4). _slot is the result slot that player's name and icon are
    /// written to.
    /// </summary>
    public void Looser(int _no, int _slot)
    {
        // A player number outside 1 to 4 leaves the slot unchanged.
        switch (_no)
        {
            case 1:
                winnwetext[_slot].text = InGameData.player1name;
                winnerimage[_slot].sprite = Character[InGameData.player1char];
                break;
            case 2:
                winnwetext[_slot].text = InGameData.player2name;
                winnerimage[_slot].sprite = Character[InGameData.player2char];
                break;
            case 3:
                winnwetext[_slot].text = InGameData.player3name;
                winnerimage[_slot].sprite = Character[InGameData.player3char];
                break;
            case 4:
                winnwetext[_slot].text = InGameData.player4name;
                winnerimage[_slot].sprite = Character[InGameData.player4char];
                break;

        }
    }


    /// <summary>
    /// currentplayer is the 1-based number of the player whose turn it is. It starts with player 1.
    /// </summary>
    private void Start()
    {
        // Cached once; the throw and the stop check in LateUpdate both use this rigidbody.
        Drb = Dice.GetComponent<Rigidbody>();
        dice = Dice.GetComponent<Dice>();
        currentplayer = 1;

        ad = FindObjectOfType<AudioManager>();
        if (SettingsStart == null)
        {
            SettingsStart = GameObject.Find("SettingsStart");
        }
        if (GameUI == null)
        {
            GameUI = GameObject.Find("GameUI");
        }

        //Level setup
        playermodule = InGameData.playercount;
        // Computer mode always has two seats, whatever playercount holds, and seat 2 shows the
        // computer icon instead of a chosen character.
        if (InGameData.iscomputermode == true)
        {
            playermodule = 2;

            playerhead[0].sprite = Character[InGameData.player1char];
            playerheadimg[0].sprite = Character[InGameData.player1char];
            playername[0].text = InGameData.player1name;
            playerhead[1].sprite = Character[10];//computer player icon
            playerheadimg[1].sprite = Character[10];//computer player icon

        }
        else
        {
           
            playerhead[0].sprite = Character[InGameData.player1char];
            playerhead[1].sprite = Character[InGameData.player2char];


            playerheadimg[0].sprite = Character[InGameData.player1char];
            playerheadimg[1].sprite = Character[InGameData.player2char];
            playername[0].text = InGameData.player1name;
            playername[1].text = InGameData.player2name;
            // Seats 3 and 4 are filled only when that many players are in play; otherwise they are
            // left untouched.
            if (playermodule > 2)
            {
                playerhead[2].sprite = Character[InGameData.player3char];
                playerheadimg[2].sprite = Character[InGameData.player3char];
                playername[2].text = InGameData.player3name;
            }
            if (playermodule > 3)
            {
                playerhead[3].sprite = Character[InGameData.player4char];
                playername[3].text = InGameData.player4name;
                playerheadimg[3].sprite = Character[InGameData.player4char];
            }
        }

        // Player 1 starts, so seat 0 gets the active marker.
        ResetPlayerTurnImage();
        playerturnImage[0].sprite = img[1];


    }

    public void RestartPressed()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    /// <summary>
    /// Leaves the game for another scene and sets the background music to 0.6; PanelHandler lowers
    /// it to 0.2 before a board loads.
    /// </summary>
    public void LoadLevel(int _SceneIndex)
    {

        ad.playtap();
        ad.BgSource.volume = 0.6f;
        SceneManager.LoadScene(_SceneIndex);

    }

    public void tapmusic()
    {
        ad.playtap();

    }

    /// <summary>
    /// Sets every seat to the idle marker; callers then mark the active seat.
    /// </summary>
    public void ResetPlayerTurnImage()
    {
        for (int i = 0; i < playerturnImage.Length; i++)
        {

            playerturnImage[i].sprite = img[0];
        }
    }

    /// <summary>
    /// _turn is the value after it has been incremented. A value of playermodule+1 means the turn
    /// wrapped around to player 1, so a value of 3 in computer mode is caught by this first branch.
    /// </summary>
    public void PlayerTurn(int _turn)
    {
       
        ResetPlayerTurnImage();
        if (_turn == (playermodule + 1))
        {
            playerturnImage[0].sprite = img[1];
        }
        else
        if (_turn == 2)
        {
            playerturnImage[1].sprite = img[1];
        }
        else if (_turn == 3)
        {
            playerturnImage[2].sprite = img[1];
        }
        else if (_turn == 4)
        {
            playerturnImage[3].sprite = img[1];
        }
    }

    public void ThrowButtonPressed()
    {

        // The button stays disabled until SetTrueForTrow enables it again.
        throwdice.interactable = false;

        // The die must be non-kinematic for the forces below to move it.
        Drb.isKinematic = false;

        ad.PlayDice();
        // The float Range includes both bounds, while the int Range excludes 8, so random is 1 to
        // 7.
        float randomforce = UnityEngine.Random.Range(startforce, endforce);
        int random = UnityEngine.Random.Range(1, 8);

        // A push along the z axis, plus one of the torque combinations below, gives each throw a
        // different tumble.
        Drb.AddForce(0, 0, randomforce);

        switch (random)
        {
            case 1:
                Drb.AddTorque(Vector3.left * randomforce);
                Drb.AddTorque(Vector3.up * randomforce);
                break;

            case 2:
                Drb.AddTorque(Vector3.right * randomforce);
                Drb.AddTorque(Vector3.up * randomforce);
                break;

            case 3:
                Drb.AddTorque(Vector3.forward * randomforce);
                break;

            case 4:
                Drb.AddTorque(Vector3.left * randomforce);
                Drb.AddTorque(Vector3.right * randomforce);
                break;

            case 5:
                Drb.AddTorque(Vector3.forward * randomforce);
                Drb.AddTorque(Vector3.right * randomforce);
                break;

            case 6:
                Drb.AddTorque(Vector3.left * randomforce);
                Drb.AddTorque(Vector3.forward * randomforce);
                break;

            case 7:
                Drb.AddTorque(Vector3.forward * randomforce);
                Drb.AddTorque(Vector3.left * randomforce);
                Drb.AddTorque(Vector3.right * randomforce);
                break;

            default:
                Drb.AddTorque(Vector3.forward * randomforce);
                Drb.AddTorque(Vector3.left * randomforce);
                Drb.AddTorque(Vector3.right * randomforce);
                break;
        }

        // The delay lets the die pick up speed before LateUpdate starts checking whether it has
        // stopped, since right after launch it can still read zero velocity.
        StartCoroutine("SetTrueForTrow1");

    }

    public IEnumerator SetTrueForTrow1()
    {

        yield return new WaitForSeconds(0.4f);

        isthrowed = true;

        StopCoroutine("SetTrueForTrow");
    }

    public void SetTrueForTrow()
    {

        throwdice.interactable = true;
        dice.Reset();
        Debug.Log(currentplayer);
    }
    /// <summary>
    /// Passes the turn on after a move. PlayerTurn receives the counter before it wraps, so with
    /// three players a move by player 3 gives 4, which marks seat 0, and the counter then wraps to
    /// 1. When the next player has already reached 100, the method calls itself to pass the turn on
    /// again, repeating CheckPlayersamepos and the win checks.
    /// </summary>
    public void SetPlayerTurnImage()
    {
        FindObjectOfType<Dice>().CheckPlayersamepos();
      
        currentplayer++;
    
       
        PlayerTurn(currentplayer);


        if (currentplayer > playermodule)
        {
            currentplayer = 1;
        }
        if (playermodule == 4)
        {
            // With four players the game ends once any three have a count of exactly 100.
            if ((pm[0].count == 100 && pm[1].count == 100 && pm[2].count == 100) ||
                               (pm[0].count == 100 && pm[2].count == 100 && pm[3].count == 100) ||
                               (pm[0].count == 100 && pm[1].count == 100 && pm[3].count == 100) ||
                                (pm[1].count == 100 && pm[2].count == 100 && pm[3].count == 100))

            {
                winner.SetActive(true);
                ExposeWinner();
                return;
            }
            else
            {
                Debug.LogError(currentplayer - 1);
                // currentplayer has already wrapped here, so currentplayer - 1 is a valid 0-based
                // seat.
                if (pm[currentplayer - 1].count >= 100)
                {
                 
                    SetPlayerTurnImage();
                }
            }
        }
        if (playermodule == 3)
        {

            // With three players, any two finishers end the game.
            if ((pm[0].count == 100 && pm[1].count == 100) ||
                               (pm[0].count == 100 && pm[2].count == 100) ||
                                (pm[1].count == 100 && pm[2].count == 100))
            {
                winner.SetActive(true);
                ExposeWinner();
                return;


            }
            else
            {

                if (pm[currentplayer - 1].count >= 100)
                {
             
                    SetPlayerTurnImage();
                }
            }

        }
        if (playermodule == 2)
        {
            // With two players, the first to reach 100 ends the game.
            if (pm[0].count >= 100 || pm[1].count >= 100)
            {
                winner.SetActive(true);
                ExposeWinner();
                return;
            }
        }




        if (InGameData.iscomputermode == true)
        {
            // In computer mode, an even currentplayer is seat 2, the computer, so its throw is
            // started automatically.
            if (currentplayer % 2 == 0)
            {
                ThrowButtonPressed();
            }
        }
    }

    /// <summary>
    /// Once the die has fully come to rest after a throw, the flag is cleared before the move, so
    /// the current player is moved only once.
    /// </summary>
    private void LateUpdate()
    {

        if (isthrowed)
        {
            if (Drb.velocity.magnitude <= 0)
            {
                isthrowed = false;
                // MovePlayer takes the 0-based seat.
                dice.MovePlayer(currentplayer - 1);
            }
        }
    }
}
