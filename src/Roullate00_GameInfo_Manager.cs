/// <summary>
/// The 00 roulette's info panel (events ROULETTE_*). Its rows are the shared generic ones.
/// </summary>
public class Roullate00_GameInfo_Manager : GameInfoHendler
{
    public static Roullate00_GameInfo_Manager Inst;

    protected override string GAME_EVENT { get { return "ROULETTE"; } }

    void Awake()
    {
        Inst = this;
    }
}
