/// <summary>
/// The group button selected on the top blue line goes out to every number box through the
/// inherited SelectedBET_Card; leaving the game drops the boxes' subscriptions.
/// </summary>
public class EventSetup : Sorat_EventSystem
{
    public static new EventSetup Inst;

    void Awake()
    {
        Inst = this;
    }

    public void EVENT_SYSTEM_NUMBER_CLEAR()
    {
        BET_SYSTEM_CLEAR();
    }
}
