/*
 * Runs the login screen. Start restores a remembered user name from PlayerPrefs. LOGIN saves or
 * forgets that name according to the toggle, then sends the name and password to the server
 * through SocketHandler.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoginHendler : MonoBehaviour
{
    public static LoginHendler Inst;
    [SerializeField]
    private InputField Input_UserName;
    [SerializeField]
    private InputField Input_Password;
    [SerializeField]
    private Toggle Rem_Pass_Toggle;
    void Start()
    {
        LoginHendler.Inst = this;

        // Only the user name is remembered; a password kept by an earlier version is removed.
        PlayerPrefs.DeleteKey("userpass");
        // The toggle starts on exactly when a name was saved, and the password field always starts
        // empty.
        if (PlayerPrefs.HasKey("username"))
        {
            Rem_Pass_Toggle.isOn = true;
            Input_UserName.text = PlayerPrefs.GetString("username");
            Input_Password.text = "";
        }
        else
        {
            Rem_Pass_Toggle.isOn = false;
            Input_UserName.text = "";
            Input_Password.text = "";
            PlayerPrefs.DeleteKey("username");
            PlayerPrefs.DeleteKey("userpass");
        }
    }

    public void LOGIN()
    {
        if (Rem_Pass_Toggle.isOn)
        {
            // The name is stored before the server replies, so it is remembered even if the login
            // is refused.
            PlayerPrefs.SetString("username", Input_UserName.text);
        }
        else
        {
            PlayerPrefs.DeleteKey("username");
            PlayerPrefs.DeleteKey("userpass");
        }

        PreeLoader.Inst.Show();
        SocketHandler.Inst.SendData(SocketEventManager.Inst.AppLunchDetails(Input_UserName.text, Input_Password.text));
    }


    public void BTNCLOSE()
    {
        Application.Quit();
    }

}
