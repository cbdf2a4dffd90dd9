using UnityEngine;

/// <summary>
/// Shows the 00 roulette's number as the Mini's result spinner does. 00 draws with the sprite of 0.
/// </summary>
public class Roullate00_Result_Spinner : Roullate_Mini_ResultSpinner
{
    public static new Roullate00_Result_Spinner Inst;

    void Awake()
    {
        Inst = this;
    }

    public new void ResultBallSwap(string results)
    {
        base.ResultBallSwap(results);
        // 00 is green as 0 is; the base colours only "0".
        if (results == "00")
        {
            TxtSpin_Result.color = Color.green;
        }
    }
}
