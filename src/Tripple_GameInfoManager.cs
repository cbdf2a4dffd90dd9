/// <summary>
/// A GameInfoHendler fixed to the TRIPLE event prefix, with a static Inst.
/// </summary>
public class Tripple_GameInfoManager : GameInfoHendler
{
    public static Tripple_GameInfoManager Inst;

    protected override string GAME_EVENT { get { return "TRIPLE"; } }

    void Awake()
    {
        Inst = this;
    }
}
