/*
 * Keeps the first NetworkCheck as Inst and destroys the objects of later copies. It also offers a
 * static check of whether the device reports any network reachability.
 */
using UnityEngine;

public class NetworkCheck : MonoBehaviour
{
    public static NetworkCheck Inst;


    private void Awake()
    {
        if (Inst == null)
        {
            Inst = this;
        }
        else
        {
            Destroy(this.gameObject);
        }
    }

    public static bool IsInternetConnection()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return false;
        }
        else
        {
            return true;
        }
    }
}
