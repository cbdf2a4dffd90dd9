/// <summary>
/// The European roulette screen.
/// </summary>
public class EU_Manager : Round_Manager
{
    public static EU_Manager Inst;

    protected override string GAME_EVENT { get { return "ROULETTE_EUROPEAN"; } }

    void Awake()
    {
        Inst = this;
    }
}
