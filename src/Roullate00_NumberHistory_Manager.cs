/// <summary>
/// The strip of the last numbers, coloured as the wheel. It is also the history whose colour lists
/// the result spinner reads, through Roullate_Mini_10CardHiistory.Inst.
/// </summary>
public class Roullate00_NumberHistory_Manager : Roullate_Mini_10CardHiistory
{
    public static new Roullate00_NumberHistory_Manager Inst;

    void Awake()
    {
        Inst = this;
        Roullate_Mini_10CardHiistory.Inst = this;
    }
}
