using UnityEngine;

/// <summary>
/// The loading screen, kept across scenes: shown while a request waits for its reply.
/// </summary>
public class PreeLoader : MonoBehaviour
{
    public static PreeLoader Inst;
    [SerializeField]
    private GameObject LoaderScreen;

    private void Awake()
    {
        Inst = this;
    }

    public void Show()
    {
        LoaderScreen.SetActive(true);
    }

    public void Stop_Loader()
    {
        LoaderScreen.SetActive(false);
    }
}
