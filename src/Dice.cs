/*
 * Reads which face of a rigid-body die points up and moves the current player's piece that many
 * steps, with a total of 100 as the limit. Every frame, Update turns each local face direction in
 * vectorPoints into world space and stores the matching vectorValues entry as selectedResult.
 * MovePlayer reads that value for player index i. It first undoes the side-by-side layout of
 * pieces that will stop sharing a square, then calls Move on the piece, or records a finish when
 * the piece lands exactly on 100. CheckPlayersamepos does the reverse and offsets pieces whose
 * count values match. Reset returns the die to the position Start recorded.
 */
using UnityEngine;
using UnityEngine.UI;

public class Dice : MonoBehaviour
{
    /// <summary>
    /// Face value that currently points most nearly up. Update rewrites it every frame, so
    /// MovePlayer acts on whichever face is up at the moment it is called.
    /// </summary>
    public SideResults selectedResult;
    /// <summary>
    /// Index of the winning entry in vectorPoints. It keeps its previous value in any frame where
    /// no direction beats the starting threshold in Update.
    /// </summary>
    public int selectedVector;
    /// <summary>
    /// Face value for each entry of vectorPoints, matched by index, so it needs at least as many
    /// items as vectorPoints.
    /// </summary>
    public SideResults[] vectorValues;
    /// <summary>
    /// Direction of each face in the die's local space. Update applies the die's rotation and scale
    /// to these, but not its position, before comparing them with world up.
    /// </summary>
    public Vector3[] vectorPoints;
    /// <summary>
    /// World position recorded in Start and restored by Reset.
    /// </summary>
    public Vector3 startpos;

    /// <summary>
    /// Uniform local scale given to the first child of every piece that shares a square with
    /// another piece.
    /// </summary>
    public float scalesize;
    /// <summary>
    /// Step count taken from the last face read in MovePlayer. If selectedResult matches none of
    /// the six faces, steps keeps its value from the previous call.
    /// </summary>
    int steps;
    /// <summary>
    /// Local offsets for the first child of pieces that share a square. A pair uses positivex and
    /// negativex, a third piece takes positiveY, and a fourth takes negativeY.
    /// </summary>
    public Vector3 positivex;
    public Vector3 negativex;
    public Vector3 positiveY;
    public Vector3 negativeY;
    /// <summary>
    /// Cached in Start and made kinematic by Reset.
    /// </summary>
    Rigidbody rb;
    /// <summary>
    /// Player pieces by index. Their count values are compared to find shared squares and to test
    /// the limit of 100.
    /// </summary>
    public PlayerMovement[] pm;
    
    /// <summary>
    /// Number of pieces CheckPlayersamepos handles. It equals InGameData.playercount, or 2 in
    /// computer mode.
    /// </summary>
    public int playermodule;

    /// <summary>
    /// Rank labels indexed by a piece's myplayer minus one.
    /// </summary>
    public Text[] playerranktext;

    bool iscommon;
    int commoncounter;
    /// <summary>
    /// Must run before Reset, because Reset relies on rb and startpos captured here.
    /// </summary>
    void Start()
    {
      
        startpos = transform.position;
        rb = GetComponent<Rigidbody>();
        playermodule = InGameData.playercount;
        if (InGameData.iscomputermode)
        {
            playermodule = 2;
        }
    }
    /// <summary>
    /// For pieces with equal count, disables each piece's Animator and moves its first child to one
    /// of the offset vectors with uniform scale scalesize. The branch is chosen by playermodule,
    /// and larger ties are tested before pairs. Example with three players at counts 4, 4 and 9:
    /// the triple test fails, pm[0] and pm[1] match, pm[0] gets positivex and pm[1] gets negativex,
    /// and pm[2] is left alone.
    /// </summary>
    public void CheckPlayersamepos()
    {
        if (playermodule == 2)
        {
            if (pm[0].count == pm[1].count)
            {
                pm[0].GetComponent<Animator>().enabled = false;
                pm[1].GetComponent<Animator>().enabled = false;
                pm[0].transform.GetChild(0).transform.localPosition = positivex;
                pm[0].transform.GetChild(0).transform.localScale = new Vector3(scalesize, scalesize, scalesize);
                pm[1].transform.GetChild(0).transform.localPosition = negativex;
                pm[1].transform.GetChild(0).transform.localScale = new Vector3(scalesize, scalesize, scalesize);
            }
        }
        else if (playermodule == 3)
        {
            // With three pieces and no triple tie, at most one pair can match, because two
            // matching pairs would make all three equal. The else-if chain therefore misses no
            // case.
            if (pm[0].count == pm[1].count && pm[1].count == pm[2].count)
            {
                pm[0].GetComponent<Animator>().enabled = false;
                pm[1].GetComponent<Animator>().enabled = false;
                pm[2].GetComponent<Animator>().enabled = false;
                pm[0].transform.GetChild(0).transform.localPosition = positivex;
                pm[0].transform.GetChild(0).transform.localScale = new Vector3(scalesize, scalesize, scalesize);
                pm[1].transform.GetChild(0).transform.localPosition = negativex;
                pm[1].transform.GetChild(0).transform.localScale = new Vector3(scalesize, scalesize, scalesize);
                pm[2].transform.GetChild(0).transform.localPosition = positiveY;
                pm[2].transform.GetChild(0).transform.localScale = new Vector3(scalesize, scalesize, scalesize);
            }
            else if (pm[0].count == pm[1].count)
            {
                pm[0].GetComponent<Animator>().enabled = false;
                pm[1].GetComponent<Animator>().enabled = false;
                pm[0].transform.GetChild(0).transform.localPosition = positivex;
                pm[0].transform.GetChild(0).transform.localScale = new Vector3(scalesize, scalesize, scalesize);
                pm[1].transform.GetChild(0).transform.localPosition = negativex;
                pm[1].transform.GetChild(0).transform.localScale = new Vector3(scalesize, scalesize, scalesize);
            }
            else if (pm[1].count == pm[2].count)
            {
                pm[1].GetComponent<Animator>().enabled = false;
                pm[2].GetComponent<Animator>().enabled = false;
                pm[1].transform.GetChild(0).transform.localPosition = positivex;
                pm[1].transform.GetChild(0).transform.localScale = new Vector3(scalesize, scalesize, scalesize);
                pm[2].transform.GetChild(0).transform.localPosition = negativex;
                pm[2].transform.GetChild(0).transform.localScale = new Vector3(scalesize, scalesize, scalesize);
            }
            else if (pm[0].count == pm[2].count)
            {
                pm[0].GetComponent<Animator>().enabled = false;
                pm[2].GetComponent<Animator>().enabled = false;
                pm[0].transform.GetChild(0).transform.localPosition = positivex;
                pm[0].transform.GetChild(0).transform.localScale = new Vector3(scalesize, scalesize, scalesize);
                pm[2].transform.GetChild(0).transform.localPosition = negativex;
                pm[2].transform.GetChild(0).transform.localScale = new Vector3(scalesize, scalesize, scalesize);
            }
        }
        else if (playermodule == 4)
        {
            // All four counts equal: each piece takes a different one of the four offsets.
            if (pm[0].count == pm[1].count && pm[1].count == pm[3].count && pm[3].count == pm[2].count)
            {
                pm[0].GetComponent<Animator>().enabled = false;
                pm[1].GetComponent<Animator>().enabled = false;
                pm[2].GetComponent<Animator>().enabled = false;
                pm[3].GetComponent<Animator>().enabled = false;
                pm[0].transform.GetChild(0).transform.localPosition = positivex;
                pm[0].transform.GetChild(0).transform.localScale = new Vector3(scalesize, scalesize, scalesize);
                pm[2].transform.GetChild(0).transform.localPosition = negativex;
                pm[2].transform.GetChild(0).transform.localScale = new Vector3(scalesize, scalesize, scalesize);
                pm[1].transform.GetChild(0).transform.localPosition = positiveY;
                pm[1].transform.GetChild(0).transform.localScale = new Vector3(scalesize, scalesize, scalesize);
                pm[3].transform.GetChild(0).transform.localPosition = negativeY;
                pm[3].transform.GetChild(0).transform.localScale = new Vector3(scalesize, scalesize, scalesize);
            }
            else if (pm[0].count == pm[1].count && pm[1].count == pm[2].count)
            {
                pm[0].GetComponent<Animator>().enabled = false;
                pm[1].GetComponent<Animator>().enabled = false;
                pm[2].GetComponent<Animator>().enabled = false;
                pm[0].transform.GetChild(0).transform.localPosition = positivex;
                pm[0].transform.GetChild(0).transform.localScale = new Vector3(scalesize, scalesize, scalesize);
                pm[1].transform.GetChild(0).transform.localPosition = negativex;
                pm[1].transform.GetChild(0).transform.localScale = new Vector3(scalesize, scalesize, scalesize);
                pm[2].transform.GetChild(0).transform.localPosition = positiveY;
                pm[2].transform.GetChild(0).transform.localScale = new Vector3(scalesize, scalesize, scalesize);
            }
            else if (pm[1].count == pm[2].count && pm[2].count == pm[3].count)
            {
                pm[1].GetComponent<Animator>().enabled = false;
                pm[2].GetComponent<Animator>().enabled = false;
                pm[3].GetComponent<Animator>().enabled = false;
                pm[3].transform.GetChild(0).transform.localPosition = positivex;
                pm[3].transform.GetChild(0).transform.localScale = new Vector3(scalesize, scalesize, scalesize);
                pm[1].transform.GetChild(0).transform.localPosition = negativex;
                pm[1].transform.GetChild(0).transform.localScale = new Vector3(scalesize, scalesize, scalesize);
                pm[2].transform.GetChild(0).transform.localPosition = positiveY;
                pm[2].transform.GetChild(0).transform.localScale = new Vector3(scalesize, scalesize, scalesize);
            }
            else if (pm[0].count == pm[2].count && pm[2].count == pm[3].count)
            {
                pm[0].GetComponent<Animator>().enabled = false;
                pm[2].GetComponent<Animator>().enabled = false;
                pm[3].GetComponent<Animator>().enabled = false;
                pm[0].transform.GetChild(0).transform.localPosition = positivex;
                pm[0].transform.GetChild(0).transform.localScale = new Vector3(scalesize, scalesize, scalesize);
                pm[3].transform.GetChild(0).transform.localPosition = negativex;
                pm[3].transform.GetChild(0).transform.localScale = new Vector3(scalesize, scalesize, scalesize);
                pm[2].transform.GetChild(0).transform.localPosition = positiveY;
                pm[2].transform.GetChild(0).transform.localScale = new Vector3(scalesize, scalesize, scalesize);
            }
            else if (pm[0].count == pm[1].count && pm[1].count == pm[3].count)
            {
                pm[0].GetComponent<Animator>().enabled = false;
                pm[1].GetComponent<Animator>().enabled = false;
                pm[3].GetComponent<Animator>().enabled = false;
                pm[0].transform.GetChild(0).transform.localPosition = positivex;
                pm[0].transform.GetChild(0).transform.localScale = new Vector3(scalesize, scalesize, scalesize);
                pm[1].transform.GetChild(0).transform.localPosition = negativex;
                pm[1].transform.GetChild(0).transform.localScale = new Vector3(scalesize, scalesize, scalesize);
                pm[3].transform.GetChild(0).transform.localPosition = positiveY;
                pm[3].transform.GetChild(0).transform.localScale = new Vector3(scalesize, scalesize, scalesize);
            }
            else
            {
                // Reached only when no three pieces are tied, so any matching pairs are disjoint
                // and these independent ifs never move one piece twice. For counts 5, 5, 9 and 9,
                // both the pm[0]/pm[1] block and the pm[2]/pm[3] block run, and each pair uses
                // positivex and negativex on its own square.
                if (pm[0].count == pm[1].count)
                {
                    pm[0].GetComponent<Animator>().enabled = false;
                    pm[1].GetComponent<Animator>().enabled = false;
                    pm[0].transform.GetChild(0).transform.localPosition = positivex;
                    pm[0].transform.GetChild(0).transform.localScale = new Vector3(scalesize, scalesize, scalesize);
                    pm[1].transform.GetChild(0).transform.localPosition = negativex;
                    pm[1].transform.GetChild(0).transform.localScale = new Vector3(scalesize, scalesize, scalesize);
                }
                if (pm[1].count == pm[2].count)
                {
                    pm[1].GetComponent<Animator>().enabled = false;
                    pm[2].GetComponent<Animator>().enabled = false;
                    pm[1].transform.GetChild(0).transform.localPosition = positivex;
                    pm[1].transform.GetChild(0).transform.localScale = new Vector3(scalesize, scalesize, scalesize);
                    pm[2].transform.GetChild(0).transform.localPosition = negativex;
                    pm[2].transform.GetChild(0).transform.localScale = new Vector3(scalesize, scalesize, scalesize);
                }
                if (pm[0].count == pm[2].count)
                {
                    pm[0].GetComponent<Animator>().enabled = false;
                    pm[2].GetComponent<Animator>().enabled = false;
                    pm[0].transform.GetChild(0).transform.localPosition = positivex;
                    pm[0].transform.GetChild(0).transform.localScale = new Vector3(scalesize, scalesize, scalesize);
                    pm[2].transform.GetChild(0).transform.localPosition = negativex;
                    pm[2].transform.GetChild(0).transform.localScale = new Vector3(scalesize, scalesize, scalesize);
                }
                if (pm[0].count == pm[3].count)
                {
                    pm[0].GetComponent<Animator>().enabled = false;
                    pm[3].GetComponent<Animator>().enabled = false;
                    pm[0].transform.GetChild(0).transform.localPosition = positivex;
                    pm[0].transform.GetChild(0).transform.localScale = new Vector3(scalesize, scalesize, scalesize);
                    pm[3].transform.GetChild(0).transform.localPosition = negativex;
                    pm[3].transform.GetChild(0).transform.localScale = new Vector3(scalesize, scalesize, scalesize);
                }
                if (pm[1].count == pm[3].count)
                {
                    pm[1].GetComponent<Animator>().enabled = false;
                    pm[3].GetComponent<Animator>().enabled = false;
                    pm[1].transform.GetChild(0).transform.localPosition = positivex;
                    pm[1].transform.GetChild(0).transform.localScale = new Vector3(scalesize, scalesize, scalesize);
                    pm[3].transform.GetChild(0).transform.localPosition = negativex;
                    pm[3].transform.GetChild(0).transform.localScale = new Vector3(scalesize, scalesize, scalesize);
                }
                if (pm[2].count == pm[3].count)
                {
                    pm[2].GetComponent<Animator>().enabled = false;
                    pm[3].GetComponent<Animator>().enabled = false;
                    pm[2].transform.GetChild(0).transform.localPosition = positivex;
                    pm[2].transform.GetChild(0).transform.localScale = new Vector3(scalesize, scalesize, scalesize);
                    pm[3].transform.GetChild(0).transform.localPosition = negativex;
                    pm[3].transform.GetChild(0).transform.localScale = new Vector3(scalesize, scalesize, scalesize);
                }

            }
        }
    }
    /// <summary>
    /// Returns the first child of two pieces to local origin and unit scale, undoing the offset
    /// from CheckPlayersamepos. Only the child transform changes; the Animator that
    /// CheckPlayersamepos turned off is not touched here.
    /// </summary>
    public void undercheck(int _one,int _two)
    {
        Debug.Log(_one+ "   "+_two);
        pm[_one].transform.GetChild(0).transform.localPosition = Vector3.zero;
        pm[_one].transform.GetChild(0).transform.localScale = Vector3.one;

        pm[_two].transform.GetChild(0).transform.localPosition = Vector3.zero;
        pm[_two].transform.GetChild(0).transform.localScale = Vector3.one;

    }
    /// <summary>
    /// Same reset as undercheck for a single piece.
    /// </summary>
    public void undercheck1(int _one)
    {
        Debug.Log(_one);
        pm[_one].transform.GetChild(0).transform.localPosition = Vector3.zero;
        pm[_one].transform.GetChild(0).transform.localScale = Vector3.one;
    }
    /// <summary>
    /// Same reset for three pieces at once.
    /// </summary>
    public void undercheck3(int _one,int _two,int _three)
    {
        pm[_one].transform.GetChild(0).transform.localPosition = Vector3.zero;
        pm[_one].transform.GetChild(0).transform.localScale = Vector3.one;

        pm[_two].transform.GetChild(0).transform.localPosition = Vector3.zero;
        pm[_two].transform.GetChild(0).transform.localScale = Vector3.one;

        pm[_three].transform.GetChild(0).transform.localPosition = Vector3.zero;
        pm[_three].transform.GetChild(0).transform.localScale = Vector3.one;
    }


    /// <summary>
    /// Moves pm[i] by the face in selectedResult. Layouts are reset first, using counts from before
    /// the move: the mover loses its offset, and any piece left alone on the square returns to the
    /// centre. Pieces that still share a square keep their offsets.
    /// </summary>
    public void MovePlayer(int i)
    {

        // With two players the other piece is always left alone, so both pieces are reset.
        if (InGameData.playercount == 2)
        {
            undercheck(0, 1);
        }
        else if (InGameData.playercount == 3)
        {
            // With three players the other two pieces keep their offsets only if their counts
            // still match.
            if (i == 0)
            {
                pm[0].transform.GetChild(0).transform.localPosition = Vector3.zero;
                pm[0].transform.GetChild(0).transform.localScale = Vector3.one;
                if (pm[1].count != pm[2].count)
                {
                    undercheck(1, 2);
                }
            }
            else if (i == 1)
            {
                pm[1].transform.GetChild(0).transform.localPosition = Vector3.zero;
                pm[1].transform.GetChild(0).transform.localScale = Vector3.one;
                if (pm[0].count != pm[2].count)
                {
                    undercheck(0, 2);
                }
            }
            else if (i == 2)
            {
                pm[i].transform.GetChild(0).transform.localPosition = Vector3.zero;
                pm[i].transform.GetChild(0).transform.localScale = Vector3.one;
                if (pm[0].count != pm[1].count)
                {
                    undercheck(0, 1);
                }
            }
        }

        // With four players the mover is reset. Among the other three, if all differ all three are
        // reset, and if exactly two match only the odd one is reset. If all three match none is
        // reset, since no branch accepts that case.
        if (InGameData.playercount == 4)
        {
            if (i == 0)
            {
                pm[0].transform.GetChild(0).transform.localPosition = Vector3.zero;
                pm[0].transform.GetChild(0).transform.localScale = Vector3.one;

                // Example for i of 0 with pieces 1, 2 and 3 at counts 7, 7 and 12: the first three
                // tests fail, the last one passes on 12 not equal to 7 and 7 equal to 7, and only
                // piece 3 is reset.
                if (pm[1].count != pm[2].count && pm[2].count != pm[3].count && pm[1].count != pm[3].count)
                {
                    undercheck1(1);
                    undercheck1(2);
                    undercheck1(3);
                }
                else if (pm[1].count != pm[2].count && pm[2].count == pm[3].count)
                {
                    undercheck1(1);
                }
                else if (pm[2].count != pm[3].count && pm[3].count == pm[1].count)
                {
                    undercheck1(2);
                }
                else if (pm[3].count != pm[1].count && pm[2].count == pm[1].count)
                {
                    undercheck1(3);
                }
            }
            else if (i == 1)
            {
                pm[1].transform.GetChild(0).transform.localPosition = Vector3.zero;
                pm[1].transform.GetChild(0).transform.localScale = Vector3.one;
                if (pm[0].count != pm[2].count && pm[2].count != pm[3].count && pm[0].count != pm[3].count)
                {
                    undercheck1(0);
                    undercheck1(2);
                    undercheck1(3);
                }
                else if (pm[0].count != pm[2].count && pm[2].count == pm[3].count)
                {
                    undercheck1(0);
                }
                else if (pm[2].count != pm[3].count && pm[3].count == pm[0].count)
                {
                    undercheck1(2);
                }
                else if (pm[3].count != pm[0].count && pm[2].count == pm[0].count)
                {
                    undercheck1(3);
                }

            }
            else if (i == 2)
            {
                pm[2].transform.GetChild(0).transform.localPosition = Vector3.zero;
                pm[2].transform.GetChild(0).transform.localScale = Vector3.one;
                if (pm[1].count != pm[0].count && pm[0].count != pm[3].count && pm[1].count != pm[3].count)
                {
                    undercheck1(1);
                    undercheck1(0);
                    undercheck1(3);
                }
                else if (pm[1].count != pm[0].count && pm[0].count == pm[3].count)
                {
                    undercheck1(1);
                }
                else if (pm[0].count != pm[3].count && pm[3].count == pm[1].count)
                {
                    undercheck1(0);
                }
                else if (pm[3].count != pm[1].count && pm[0].count == pm[1].count)
                {
                    undercheck1(3);
                }

            }
            else if (i == 3)
            {
                pm[3].transform.GetChild(0).transform.localPosition = Vector3.zero;
                pm[3].transform.GetChild(0).transform.localScale = Vector3.one;
                if (pm[1].count != pm[2].count && pm[2].count != pm[0].count && pm[0].count != pm[1].count)
                {
                    undercheck1(1);
                    undercheck1(2);
                    undercheck1(0);
                }
                else if (pm[1].count != pm[2].count && pm[2].count == pm[0].count)
                {
                    undercheck1(1);
                }
                else if (pm[2].count != pm[0].count && pm[0].count == pm[1].count)
                {
                    undercheck1(2);
                }
                else if (pm[0].count != pm[1].count && pm[2].count == pm[1].count)
                {
                    undercheck1(0);
                }

            }
        }
        // When the piece's timetomyplayermove flag is set, its first child is made active before
        // the move is handled.
        if (pm[i].timetomyplayermove)
        {
            pm[i].transform.GetChild(0).gameObject.SetActive(true);
        }
        if (selectedResult == SideResults.G1)
        {
            steps = 1;
        }
        else if (selectedResult == SideResults.G2)
        {
            steps = 2;
        }
        else if (selectedResult == SideResults.G3)
        {
            steps = 3;
        }
        else if (selectedResult == SideResults.G4)
        {
            steps = 4;
        }
        else if (selectedResult == SideResults.G5)
        {
            steps = 5;
        }
        else if (selectedResult == SideResults.G6)
        {
            steps = 6;
        }
        // A total above 100 does not advance the piece by the roll; Move is called with 0 instead.
        // Example: count 98 and a face of G4 gives 102, so Move(0) runs.
        if (pm[i].count + steps > 100)
        {
            Debug.LogError(pm[i].count + i);
            pm[i].Move(0);
        }
        else
        {
            // An exact total of 100 records a finish before moving. The piece's myplayer joins
            // winnerlist, and the label at myplayer minus one shows the list's new length, so the
            // first finisher shows 1 and the next shows 2. Example: count 97 and G3 gives 100.
            if (pm[i].count + steps == 100)
            {
                FindObjectOfType<GameManager>().winnerlist.Add(pm[i].myplayer);
                playerranktext[pm[i].myplayer - 1].text = FindObjectOfType<GameManager>().winnerlist.Count.ToString();

            }
            Debug.LogError(pm[i].count + i);
            // This uses the same face-to-steps mapping as steps above. If the faces change, both
            // chains must change together.
            if (selectedResult == SideResults.G1)
            {
                pm[i].Move(1);
            }
            else if (selectedResult == SideResults.G2)
            {
                pm[i].Move(2);
            }
            else if (selectedResult == SideResults.G3)
            {
                pm[i].Move(3);
            }
            else if (selectedResult == SideResults.G4)
            {
                pm[i].Move(4);
            }
            else if (selectedResult == SideResults.G5)
            {
                pm[i].Move(5);
            }
            else if (selectedResult == SideResults.G6)
            {
                pm[i].Move(6);
            }

        }


    }
    /// <summary>
    /// Puts the die back at the position captured in Start. Making the Rigidbody kinematic stops
    /// physics from moving the die. GameManager then updates the turn image.
    /// </summary>
    public void Reset()
    {
        transform.position = startpos;
        rb.isKinematic = true;
        FindObjectOfType<GameManager>().SetPlayerTurnImage();
    }
    /// <summary>
    /// Picks the face whose world direction has the largest dot product with world up, meaning the
    /// face that points most nearly up. Because the test is strictly greater-than, the lowest index
    /// wins a tie.
    /// </summary>
    void Update()
    {
        // A face must score above -1 to be chosen. If none does, for example a single unit face
        // pointing straight down, selectedVector keeps its previous value.
        float higherValue = -1.0f;

        //find up side result
        for (int i = 0; i < vectorPoints.Length; i++)
        {
            Vector3 p = vectorPoints[i];
            // MultiplyVector applies the die's rotation and scale but ignores its position. With
            // no rotation and unit scale, a face point of (0,1,0) stays (0,1,0), scores 1 and
            // wins.
            Vector3 v = transform.localToWorldMatrix.MultiplyVector(p);

            if (Vector3.Dot(v, Vector3.up) > higherValue)
            {
                higherValue = Vector3.Dot(v, Vector3.up);
                selectedVector = i;
            }

        }
        // vectorValues must have an entry at selectedVector, so it needs to be at least as long as
        // vectorPoints.
        selectedResult = vectorValues[selectedVector];
    }
    /// <summary>
    /// Draws a red line from the die's centre along each vectorPoints direction in world space,
    /// including the object's scale, so the face directions can be seen against the model in the
    /// editor.
    /// </summary>
    void OnDrawGizmos()
    {
        Gizmos.color = Color.red;

        foreach (Vector3 p in vectorPoints)
        {
            Vector3 v = transform.localToWorldMatrix.MultiplyVector(p);
            Gizmos.DrawLine(transform.position, transform.position + v);
        }

    }
}
