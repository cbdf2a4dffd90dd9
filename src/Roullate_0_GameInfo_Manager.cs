/// <summary>
/// The single-zero roulette's info panel (events ROULETTE_ZERO_*). Its rows are the shared generic ones.
/// </summary>
public class Roullate_0_GameInfo_Manager : GameInfoHendler
{
    public static Roullate_0_GameInfo_Manager Inst;

    protected override string GAME_EVENT { get { return "ROULETTE_ZERO"; } }

    void Awake()
    {
        Inst = this;
    }
}
