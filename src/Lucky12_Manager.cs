using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The twelve-card screen. Its card shows as Lucky16 draws one: "k-13" is the card K of type B.
/// </summary>
public class Lucky12_Manager : Round_Manager
{
    public static Lucky12_Manager Inst;

    [SerializeField]
    Image CenterWinCardName, CenterWinType;

    protected override string GAME_EVENT { get { return "LUCKY_CARD_12"; } }

    void Awake()
    {
        Inst = this;
    }

    /// <summary>
    /// The card is "type-number": type c, f, k or l (k draws as B) and number 11 to 13 (J, Q, K).
    /// </summary>
    protected override void SHOW_RESULT(string result)
    {
        base.SHOW_RESULT(result);
        string[] card = result.Split('-');
        CenterWinCardName.sprite = Resources.Load<Sprite>("Cards/card" + "JQK"[int.Parse(card[1]) - 11]);
        CenterWinType.sprite = Resources.Load<Sprite>("Cards/icon" + (card[0] == "k" ? "B" : card[0].ToUpper()));
    }
}
