/// <summary>
/// Fun Target's info panel, with the shared rows.
/// </summary>
public class Fun_GameInfo : GameInfoHendler
{
    public static Fun_GameInfo Inst;

    protected override string GAME_EVENT { get { return "SINGLE_CHANCE_3D"; } }

    void Awake()
    {
        Inst = this;
    }
}
