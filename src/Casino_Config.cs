using UnityEngine;

/// <summary>
/// Settings kept across scenes: the quote the scripts trim from JSON string values, and the game
/// server's address.
/// </summary>
public class Casino_Config : MonoBehaviour
{
    public static Casino_Config Inst;
    public char[] trim_char_arry = { '"' };
    public string ServerURL = "ws://127.0.0.1:8765/";

    private void Awake()
    {
        Inst = this;
    }
}
