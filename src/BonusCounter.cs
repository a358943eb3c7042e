/*
 * Counts collected bonuses against the maze's total and three separate key types, redrawing the
 * matching Text after every change.
 */
using UnityEngine;
using UnityEngine.UI;

public class BonusCounter : MonoBehaviour {

    /// <summary>
    /// Public setter, but writing it directly skips the text refresh.
    /// </summary>
    public int points;
    public int maxPoints { get; private set; }

    public int keys1 {get; private set;}
    public int keys2 {get; private set;}
    public int keys3 {get; private set;}

    public Text txtBonusCount;
    public Text txtKey1Count;
    public Text txtKey2Count;
    public Text txtKey3Count;

    /// <summary>
    /// Lowercase, so Unity does not invoke it; it must be called explicitly, and it reads
    /// bonusCount from the MazeGenerate on this GameObject at that moment.
    /// </summary>
    public void start()
    {
        points = 0;
        maxPoints = gameObject.GetComponent<MazeGenerate>().bonusCount;
        setTxtPoints();

        keys1 = 0;
        keys2 = 0;
        keys3 = 0;

        setKey1Points();
        setKey2Points();
        setKey3Points();
    }

    public void incPoints()
    {
        points++;
        setTxtPoints();
    }

    public void incKey1()
    {
        keys1++;
        setKey1Points();
    }

    /// <summary>
    /// Keys have no lower bound here, so a decrement at 0 shows -1.
    /// </summary>
    public void decKey1()
    {
        keys1--;
        setKey1Points();
    }

    public void incKey2()
    {
        keys2++;
        setKey2Points();
    }

    public void decKey2()
    {
        keys2--;
        setKey2Points();
    }

    public void incKey3()
    {
        keys3++;
        setKey3Points();
    }

    public void decKey3()
    {
        keys3--;
        setKey3Points();
    }

    private void setTxtPoints()
    {
        // E.g. 3 of 10 bonuses reads "3/10".
        txtBonusCount.text = points + "/" + maxPoints;
    }

    private void setKey1Points()
    {
        txtKey1Count.text = keys1.ToString();
    }

    private void setKey2Points()
    {
        txtKey2Count.text = keys2.ToString();
    }

    private void setKey3Points()
    {
        txtKey3Count.text = keys3.ToString();
    }
}
