// Scene 1: the sign-in form.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void Login()
    {
        // Only BtnLogin and BtnClose call into LoginHendler; the two fields and Rem_Pass_Toggle
        // get no listener here.
        LoginHendler login = Add<LoginHendler>("LoginHendler");
        Add<InputField>("Input_UserName");
        Add<InputField>("Input_Password");
        Add<Toggle>("Rem_Pass_Toggle");
        Button("BtnLogin", login.LOGIN);
        Button("BtnClose", login.BTNCLOSE);
    }
}
