/*
 * Moves one board piece square by square after a roll and applies snake and ladder jumps. Move
 * gates the walk on timetomyplayermove, and WalkTimes steps count forward through movePlayer,
 * which fires one direction trigger per square, then compares the landing square with snakepos and
 * ladderpos. A match fires an Animator trigger named after the square, records tempcount and sets
 * count to the destination; snakeanimover or Ladderanimover then place the transform at the
 * matching aftereat or aftertake point by looking up tempcount. Every path ends in
 * GameManager.SetTrueForTrow, either at once or after 1.5 seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class PlayerMovement : MonoBehaviour
{
    /// <summary>
    /// Cached in Start and used for every SetTrigger call, as is ad below, so Move must not run
    /// before Start.
    /// </summary>
    private Animator playeranim;
    /// <summary>
    /// Square the piece stands on; it starts at 0, movePlayer adds 1 per step, and a snake or
    /// ladder replaces it with the destination square.
    /// </summary>
    public int count = 0;
    /// <summary>
    /// Landing square saved just before a jump, so the anim-over methods can find which snake or
    /// ladder was hit after count has already changed.
    /// </summary>
    public int tempcount = 0;
    public int myplayer;
    /// <summary>
    /// Indexed like snakepos: aftereat[i] is where the piece is placed after snake i.
    /// </summary>
    public Transform[] aftereat;
    /// <summary>
    /// Indexed like ladderpos: aftertake[i] is where the piece is placed after ladder i.
    /// </summary>
    public Transform[] aftertake;
    /// <summary>
    /// Snake squares; WalkTimes reads indices 0 to 14, so at least 15 entries are needed, and
    /// FinalCount[i] is the square reached from snakepos[i].
    /// </summary>
    public int[] snakepos;
    /// <summary>
    /// Ladder squares, paired with FinalCountld by index.
    /// </summary>
    public int[] ladderpos;
    public int[] FinalCount;
    public int[] FinalCountld;
    /// <summary>
    /// False until a roll of 1 arrives; while false, Move skips walking and only hands the turn
    /// back.
    /// </summary>
    public bool timetomyplayermove;
    private AudioManager ad;
    void Start()
    {
        playeranim = GetComponent<Animator>();
        ad = GameObject.FindObjectOfType<AudioManager>();
    }

    /// <summary>
    /// The flag is checked before a roll of 1 sets it, so the unlocking 1 does not move the piece:
    /// a first roll of 1 gives no move, and a next roll of 4 walks four squares.
    /// </summary>
    public void Move(int _count)
    {
        if (timetomyplayermove)
        {
            StartCoroutine(WalkTimes(_count));
        }
        else
        {
            FindObjectOfType<GameManager>().SetTrueForTrow();
        }
        if (_count == 1)
        {
            // Nothing in this class clears the flag again.
            timetomyplayermove = true;
        }
    }

    /// <summary>
    /// Walks _times squares, one every 0.6 seconds (a roll of 4 takes 2.4 seconds), then resolves a
    /// snake or ladder on the final square only; squares passed on the way are not checked.
    /// </summary>
    public IEnumerator WalkTimes(int _times)
    {
        GetComponent<Animator>().enabled = true;
        int currenttime = 0;
        while (currenttime < _times)
        {
            ad.PlayMove();
            movePlayer();

            yield return new WaitForSeconds(0.6f);
            currenttime++;
        }
        // Snakes are checked before ladders, in index order, so a square listed in both arrays
        // acts as a snake. The trigger name is the square number as text, e.g. landing on 17 fires
        // trigger 17, so the Animator needs one trigger per snake and ladder square.
        if (count == snakepos[0])
        {
            playeranim.SetTrigger(snakepos[0] + "");
            // Saved before count is overwritten; snakeanimover matches on this value.
            tempcount = count;
            // count jumps straight to the destination, e.g. snakepos[0]=17 with FinalCount[0]=7
            // gives count 7, while the transform is only snapped to aftereat[0] later, by
            // snakeanimover.
            count = FinalCount[0];
            ad.PlaySnake();
            // Hands the turn back after a 1.5 second delay instead of at once.
            StartCoroutine("HoldForSetTrue");
        }
        else if (count == snakepos[1])
        {
            playeranim.SetTrigger(snakepos[1] + "");
            tempcount = count;
            count = FinalCount[1];
            ad.PlaySnake();
            StartCoroutine("HoldForSetTrue");
        }
        else if (count == snakepos[2])
        {
            playeranim.SetTrigger(snakepos[2] + "");
            tempcount = count;
            count = FinalCount[2];
            ad.PlaySnake();
            StartCoroutine("HoldForSetTrue");
        }
        else if (count == snakepos[3])
        {
            playeranim.SetTrigger(snakepos[3] + "");
            tempcount = count;
            count = FinalCount[3];
            ad.PlaySnake();
            StartCoroutine("HoldForSetTrue");
        }
        else if (count == snakepos[4])
        {
            playeranim.SetTrigger(snakepos[4] + "");
            tempcount = count;
            count = FinalCount[4];
            ad.PlaySnake();
            StartCoroutine("HoldForSetTrue");
        }
        else if (count == snakepos[5])
        {
            playeranim.SetTrigger(snakepos[5] + "");
            tempcount = count;
            count = FinalCount[5];
            ad.PlaySnake();
            StartCoroutine("HoldForSetTrue");
        }
        else if (count == snakepos[6])
        {
            playeranim.SetTrigger(snakepos[6] + "");
            tempcount = count;
            count = FinalCount[6];
            ad.PlaySnake();
            StartCoroutine("HoldForSetTrue");
        }
        else if (count == snakepos[7])
        {
            playeranim.SetTrigger(snakepos[7] + "");
            tempcount = count;
            count = FinalCount[7];
            ad.PlaySnake();
            StartCoroutine("HoldForSetTrue");
        }
        else if (count == snakepos[8])
        {
            playeranim.SetTrigger(snakepos[8] + "");
            tempcount = count;
            count = FinalCount[8];
            ad.PlaySnake();
            StartCoroutine("HoldForSetTrue");
        }
        else if (count == snakepos[9])
        {
            playeranim.SetTrigger(snakepos[9] + "");
            tempcount = count;
            count = FinalCount[9];
            ad.PlaySnake();
            StartCoroutine("HoldForSetTrue");
        }
        else if (count == snakepos[10])
        {
            playeranim.SetTrigger(snakepos[10] + "");
            tempcount = count;
            count = FinalCount[10];
            ad.PlaySnake();
            StartCoroutine("HoldForSetTrue");
        }
        else if (count == snakepos[11])
        {
            playeranim.SetTrigger(snakepos[11] + "");
            tempcount = count;
            count = FinalCount[11];
            ad.PlaySnake();
            StartCoroutine("HoldForSetTrue");
        }
        else if (count == snakepos[12])
        {
            playeranim.SetTrigger(snakepos[12] + "");
            tempcount = count;
            count = FinalCount[12];
            ad.PlaySnake();
            StartCoroutine("HoldForSetTrue");
        }
        else if (count == snakepos[13])
        {
            playeranim.SetTrigger(snakepos[13] + "");
            tempcount = count;
            count = FinalCount[13];
            ad.PlaySnake();
            StartCoroutine("HoldForSetTrue");
        }
        else if (count == snakepos[14])
        {
            playeranim.SetTrigger(snakepos[14] + "");
            tempcount = count;
            count = FinalCount[14];
            ad.PlaySnake();
            StartCoroutine("HoldForSetTrue");
        }
        else if (count == ladderpos[0])
        {
            playeranim.SetTrigger(ladderpos[0] + "");
            tempcount = count;
            count = FinalCountld[0];
            ad.PlayLadder();
            StartCoroutine("HoldForSetTrue");
        }
        else if (count == ladderpos[1])
        {
            playeranim.SetTrigger(ladderpos[1] + "");
            tempcount = count;
            count = FinalCountld[1];
            ad.PlayLadder();
            StartCoroutine("HoldForSetTrue");
        }
        else if (count == ladderpos[2])
        {
            playeranim.SetTrigger(ladderpos[2] + "");
            tempcount = count;
            count = FinalCountld[2];
            ad.PlayLadder();
            StartCoroutine("HoldForSetTrue");
        }
        else if (count == ladderpos[3])
        {
            playeranim.SetTrigger(ladderpos[3] + "");
            tempcount = count;
            count = FinalCountld[3];
            ad.PlayLadder();
            StartCoroutine("HoldForSetTrue");
        }
        else if (count == ladderpos[4])
        {
            playeranim.SetTrigger(ladderpos[4] + "");
            tempcount = count;
            count = FinalCountld[4];
            ad.PlayLadder();
            StartCoroutine("HoldForSetTrue");
        }
        else if (count == ladderpos[5])
        {
            playeranim.SetTrigger(ladderpos[5] + "");
            tempcount = count;
            count = FinalCountld[5];
            ad.PlayLadder();
            StartCoroutine("HoldForSetTrue");
        }
        else
        {
            // A plain square, so the next roll is allowed at once.
            FindObjectOfType<GameManager>().SetTrueForTrow();
        }
        StopCoroutine("WalkTimes");
    }
    /// <summary>
    /// Waits 1.5 seconds, then lets GameManager accept the next roll.
    /// </summary>
    IEnumerator HoldForSetTrue()
    {
        yield return new WaitForSeconds(1.5f);
        FindObjectOfType<GameManager>().SetTrueForTrow();
        StopCoroutine("HoldForSetTrue");
    }
    /// <summary>
    /// Adds one to count and fires the Animator trigger for that step's direction on a snaking
    /// board ten squares wide: for example 10 gives R, 11 gives U, 12 to 20 give L, 21 gives U, 22
    /// to 30 give R, and so on up to 100; past 100 no trigger fires.
    /// </summary>
    public void movePlayer()
    {
        count++;
        if (count <= 10 || (count > 21 && count <= 30) || (count > 41 && count <= 50) || (count > 61 && count <= 70) || (count > 81 && count <= 90))
        {
            playeranim.SetTrigger("R");
        }
        else if (count == 11 || count == 21 || count == 31 || count == 41 || count == 51 || count == 61 || count == 71 || count == 81 || count == 91)
        {
            playeranim.SetTrigger("U");
        }
        else if (count == 11 || count == 12 || count == 13 || count == 14 || count == 15 || count == 16 || count == 17 || count == 18 || count == 19 || count == 20 || count == 31 || count == 32 || count == 33 || count == 34 || count == 35 || count == 36 || count == 37 || count == 38 || count == 39 || count == 40 || count == 51 || count == 52 || count == 53 || count == 54 || count == 55 || count == 56 || count == 57 || count == 58 || count == 59 || count == 60 || count == 71 || count == 72 || count == 73 || count == 74 || count == 75 || count == 76 || count == 77 || count == 78 || count == 79 || count == 80 || count == 91 || count == 92 || count == 93 || count == 94 || count == 95 || count == 96 || count == 97 || count == 98 || count == 99 || count == 100)
        {
            playeranim.SetTrigger("L");
        }

    }
    /// <summary>
    /// Moves the piece one unit along +x, leaving y and z unchanged.
    /// </summary>
    public void MoveRight1()
    {
        Vector3 position = this.transform.position;
        position.x++;
        this.transform.position = position;
    }
    /// <summary>
    /// Uses tempcount, because count already holds the destination, to find the snake that was hit
    /// and snaps the piece to its aftereat point; if no snake matches, nothing moves.
    /// </summary>
    public void snakeanimover()
    {
        if (tempcount == snakepos[0])
        {
            SetPositioneat(0);
        }
        else if (tempcount == snakepos[1])
        {
            SetPositioneat(1);
        }
        else if (tempcount == snakepos[2])
        {
            SetPositioneat(2);
        }
        else if (tempcount == snakepos[3])
        {
            SetPositioneat(3);
        }
        else if (tempcount == snakepos[4])
        {
            SetPositioneat(4);
        }
        else if (tempcount == snakepos[5])
        {
            SetPositioneat(5);
        }
        else if (tempcount == snakepos[6])
        {
            SetPositioneat(6);
        }
        else if (tempcount == snakepos[7])
        {
            SetPositioneat(7);
        }
        else if (tempcount == snakepos[8])
        {
            SetPositioneat(8);
        }
        else if (tempcount == snakepos[9])
        {
            SetPositioneat(9);
        }
        else if (tempcount == snakepos[10])
        {
            SetPositioneat(10);
        }
        else if (tempcount == snakepos[11])
        {
            SetPositioneat(11);
        }
        else if (tempcount == snakepos[12])
        {
            SetPositioneat(12);
        }
        else if (tempcount == snakepos[13])
        {
            SetPositioneat(13);
        }
        else if (tempcount == snakepos[14])
        {
            SetPositioneat(14);
        }
    }
    /// <summary>
    /// The same lookup for ladders, placing the piece at the aftertake point of the ladder whose
    /// square equals tempcount.
    /// </summary>
    public void Ladderanimover()
    {
        Debug.LogError("ladder" + tempcount);
        if (tempcount == ladderpos[0])
        {
            SetPositiontake(0);
        }
        else if (tempcount == ladderpos[1])
        {
            SetPositiontake(1);
        }
        else if (tempcount == ladderpos[2])
        {
            SetPositiontake(2);
        }
        else if (tempcount == ladderpos[3])
        {
            SetPositiontake(3);
        }
        else if (tempcount == ladderpos[4])
        {
            SetPositiontake(4);
        }
        else if (tempcount == ladderpos[5])
        {
            SetPositiontake(5);
        }
        else if (tempcount == ladderpos[6])
        {
            SetPositiontake(6);
        }
        else if (tempcount == ladderpos[7])
        {
            SetPositiontake(7);
        }
    }
    /// <summary>
    /// Snaps straight to the stored point; _no must be a valid index into aftertake.
    /// </summary>
    public void SetPositiontake(int _no)
    {
        this.transform.position = aftertake[_no].position;
    }
    /// <summary>
    /// Snaps straight to the stored point; _no must be a valid index into aftereat.
    /// </summary>
    public void SetPositioneat(int _no)
    {
        this.transform.position = aftereat[_no].position;
    }
    /// <summary>
    /// Mirror of MoveRight1: one unit along -x.
    /// </summary>
    public void MoveLeft1()
    {
        Vector3 position = this.transform.position;
        position.x--;
        this.transform.position = position;
    }
    /// <summary>
    /// Moves 1.4 units along +z, a larger step than the 1-unit x moves.
    /// </summary>
    public void MoveUp1()
    {
        Vector3 position = this.transform.position;
        position.z += 1.4f;
        this.transform.position = position;
    }

}
