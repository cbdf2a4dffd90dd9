/// <summary>
/// The info panel of this game; its requests use the LUCKY_CARD_16 prefix.
/// </summary>
public class Lucky16_GameInfo_Manager : GameInfoHendler
{
    public static Lucky16_GameInfo_Manager Inst;

    protected override string GAME_EVENT { get { return "LUCKY_CARD_16"; } }

    void Awake()
    {
        Inst = this;
    }
}
