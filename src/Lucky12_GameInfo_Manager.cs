/// <summary>
/// Lucky12's info panel (events LUCKY_CARD_12_*). Its rows are the shared generic ones.
/// </summary>
public class Lucky12_GameInfo_Manager : GameInfoHendler
{
    public static Lucky12_GameInfo_Manager Inst;

    protected override string GAME_EVENT { get { return "LUCKY_CARD_12"; } }

    void Awake()
    {
        Inst = this;
    }
}
