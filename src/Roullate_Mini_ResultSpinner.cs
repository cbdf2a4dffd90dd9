/*
 * Shows the winning number after the wheel animation. Result_Anim_Start runs the spin animator,
 * and after a fixed delay ShowWin stops it. ResultBallSwap then sets the number, its sprite and a
 * color taken from the red and black lists kept by the history panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Roullate_Mini_ResultSpinner : MonoBehaviour
{
    public static Roullate_Mini_ResultSpinner Inst;
    public Text TxtSpin_Result;
    public Image ResultIMG;
    public Animator WinSpinAnimator;
    public List<Sprite> ResultSpinList;
    private string result_new;
    void Start()
    {
        Inst = this;
    }
    public void ResultBallSwap(string results)
    {
        TxtSpin_Result.text = results;
        // The result string also serves as the sprite index, so the list needs an entry for every
        // number that can arrive, 0 included.
        ResultIMG.sprite = ResultSpinList[int.Parse(results)];

        if (results == "0")
        {
            TxtSpin_Result.color = Color.green;
        }
        else
        {
            for (int r = 0; r < Roullate_Mini_10CardHiistory.Inst.RedNumberList.Count; r++)
            {
                if (results.Equals(Roullate_Mini_10CardHiistory.Inst.RedNumberList[r]))
                {
                    TxtSpin_Result.color = Color.red;
                }
            }

            // This runs after the red-list check, so a number that appears in both lists ends up
            // yellow.
            for (int b = 0; b < Roullate_Mini_10CardHiistory.Inst.BlackNumberList.Count; b++)
            {
                if (results.Equals(Roullate_Mini_10CardHiistory.Inst.BlackNumberList[b]))
                {
                    TxtSpin_Result.color = Color.yellow;
                }
            }
        }
    }

    public void Result_Anim_Start(string results)
    {
        result_new = results;
        WinSpinAnimator.enabled = true;
        Invoke("ShowWin", 8.5f);
    }

    void ShowWin()
    {
        WinSpinAnimator.enabled = false;
        ResultBallSwap(result_new);       
    }

    public void Hide_WinSpinner()
    {
        GS.Inst.iTwin_Close(TxtSpin_Result.transform.parent.gameObject, 0.2f);
    }
}
