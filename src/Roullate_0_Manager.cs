/// <summary>
/// The single-zero roulette screen. SocketEventReceiver refreshes this board through Board_DATA;
/// the other managers have Board_DATA_SET.
/// </summary>
public class Roullate_0_Manager : Round_Manager
{
    public static Roullate_0_Manager Inst;

    protected override string GAME_EVENT { get { return "ROULETTE_ZERO"; } }

    void Awake()
    {
        Inst = this;
    }

    public void Board_DATA()
    {
        Board_DATA_SET();
    }
}
