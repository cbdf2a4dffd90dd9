/*
 * Sets the won amount, then uses Invoke by method name to call OPEN_CONGO one second later, which
 * passes this panel to GS.Inst.iTwin_Open; closing clears the text.
 */
using UnityEngine;
using UnityEngine.UI;
public class Sorat_Congratulation : MonoBehaviour
{
    public static Sorat_Congratulation Inst;
    [SerializeField] Text TXT_WON_AMOUNT;
    // Start is called before the first frame update
    void Start()
    {
        Inst = this;
    }
    public void OPEN_CONGRATS(string amount)
    {
        TXT_WON_AMOUNT.text = amount;
        Invoke("OPEN_CONGO", 1f);
    }
    void OPEN_CONGO()
    {
        GS.Inst.iTwin_Open(gameObject);
    }

    public void CLOSE_CONGRATS()
    {
        TXT_WON_AMOUNT.text = string.Empty;
        GS.Inst.iTwin_Close(gameObject, 0.3f);
    }
}
