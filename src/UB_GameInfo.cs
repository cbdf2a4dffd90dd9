/// <summary>
/// The info panel of this game, on the shared GameInfoHendler; its rows have no script of their own.
/// </summary>
public class UB_GameInfo : GameInfoHendler
{
    public static UB_GameInfo Inst;

    protected override string GAME_EVENT { get { return "ANDAR_BAHAR"; } }

    void Awake()
    {
        Inst = this;
    }
}
