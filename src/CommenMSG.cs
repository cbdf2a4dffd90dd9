using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The message popup, kept across scenes: a title and a message, closed by its button.
/// </summary>
public class CommenMSG : MonoBehaviour
{
    public static CommenMSG Inst;
    [SerializeField]
    private GameObject MSG_Screen;
    [SerializeField]
    private Text Txt_Title;
    [SerializeField]
    private Text Txt_Message;

    private void Awake()
    {
        Inst = this;
    }

    public void MSG(string title, string message)
    {
        Txt_Title.text = title;
        Txt_Message.text = message;
        GS.Inst.iTwin_Open(MSG_Screen);
    }

    public void BTN_CLOSE_MSG()
    {
        GS.Inst.iTwin_Close(MSG_Screen, 0.2f);
    }
}
