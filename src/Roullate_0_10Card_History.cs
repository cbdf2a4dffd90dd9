/// <summary>
/// The strip of the last numbers, coloured as the wheel.
/// </summary>
public class Roullate_0_10Card_History : Roullate_Mini_10CardHiistory
{
    public static new Roullate_0_10Card_History Inst;

    void Awake()
    {
        Inst = this;
    }
}
