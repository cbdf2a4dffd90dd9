/*
 * Shows the won amount, then opens the panel with a tween one second later, and closing clears the
 * text and tweens the panel shut over 0.3 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class Roullate_Mini_Congratulations : MonoBehaviour
{
    public static Roullate_Mini_Congratulations Inst;

    [SerializeField]
    Text TXT_WON_AMOUNT;

    // Use this for initialization
    void Start()
    {
        Inst = this;
    }

    public void OPEN_CONGRATS(string amount)
    {
        TXT_WON_AMOUNT.text = amount;
        // Called by method name, so renaming OPEN_CONGO breaks the delayed open without a compile
        // error.
        Invoke("OPEN_CONGO", 1f);
    }
    void OPEN_CONGO()
    {
        GS.Inst.iTwin_Open(this.gameObject);
    }
    public void CLOSE_CONGRATS()
    {
        TXT_WON_AMOUNT.text = "";
        GS.Inst.iTwin_Close(this.gameObject, 0.3f);
    }
}
