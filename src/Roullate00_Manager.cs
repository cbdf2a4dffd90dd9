/// <summary>
/// The 00 roulette screen (0, 00 and 1 to 36). Its number shows through the result spinner.
/// </summary>
public class Roullate00_Manager : Round_Manager
{
    public static Roullate00_Manager Inst;

    protected override string GAME_EVENT { get { return "ROULETTE"; } }

    void Awake()
    {
        Inst = this;
    }

    protected override void SHOW_RESULT(string result)
    {
        Roullate00_Result_Spinner.Inst.ResultBallSwap(result);
    }
}
