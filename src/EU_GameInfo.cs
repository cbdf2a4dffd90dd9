/// <summary>
/// The European roulette's info panel (events ROULETTE_EUROPEAN_*). Its rows are the shared generic ones.
/// </summary>
public class EU_GameInfo : GameInfoHendler
{
    public static EU_GameInfo Inst;

    protected override string GAME_EVENT { get { return "ROULETTE_EUROPEAN"; } }

    void Awake()
    {
        Inst = this;
    }
}
