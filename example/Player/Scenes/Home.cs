// Scene 2: the dashboard. HomeHendler finds the game buttons by name and wires them itself.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void Home()
    {
        HomeHendler home = Add<HomeHendler>("HomeHendler");
        Text("TxtUserName");
        Text("TxtTotalChips");
        // Thirteen game and close buttons, all given null here.
        foreach (string name in new[] { "BtnLuckyCard_16", "BtnLuckyCard_12", "BtnTripleChanse", "BtnRoullate00", "BtnRoullate0",
            "BtnSpintoWin", "BtnRoullate_Mini", "BtnRoullate_Mini_Green", "BtnFunTarget", "BtnUnderBahar", "BtnEuropianRoullate",
            "BtnSorat", "BTN_Close" })
            Button(name, null);
        Obj("PlayWelcomVideoFrame");

        // Each open button sits on the root and each close button inside its panel.
        Button("BtnOpenChangePass", home.Open_ChangePass_SC);
        GameObject pass = Panel("PassScreen", true);
        Add<InputField>("Input_OldPass", pass);
        Add<InputField>("Input_NewPass", pass);
        Add<InputField>("Input_ConfPass", pass);
        Button("BtnChangePassword", home.Btn_ChangePassword, pass);
        Button("BtnClosePass", home.Close_Changepass_SC, pass);

        Button("BtnOpenHistory", home.Open_History);
        GameObject history = Panel("History", true);
        Text("Txt_TotalPlay", history);
        Text("Txt_Total_Win", history);
        Text("Txt_Total_End", history);
        Button("BtnCloseHistory", home.Btn_Close_History, history);

        Button("BTN_WTD_Active", home.BTN_WDT_ACTIVE_NOW);

        GameObject withdraw = Panel("WithdrawPanel", true);
        // Withdraw_Hendler sits on the panel itself, so the panel has to exist before
        // BtnOpenWithdraw can be given wd's method.
        Withdraw_Hendler wd = withdraw.AddComponent<Withdraw_Hendler>();
        Button("BtnOpenWithdraw", wd.OPEN_WITHDRAW);
        Text("Txt_Withdraw_Balanch", withdraw);
        Text("Txt_Withdrawable", withdraw);
        Text("Txt_Pending", withdraw);
        Text("Txt_Winning", withdraw);
        Add<InputField>("Input_Amount", withdraw);
        Button("BtnPlaceRequest", wd.BTN_PLACE_REQUEST, withdraw);
        Button("BtnCloseWithdraw", wd.CLOSE_WITHDRAW, withdraw);
        Obj("TransectionContent", withdraw);
        // A row of the list: copied per request, named after it; its button cancels the request.
        GameObject row = Button("TransectionRow", null, withdraw).gameObject;
        Text("Txt_Amount", row);
        Text("Txt_Status", row);
        Text("Txt_Time", row);
        // Set inactive after its texts are added, so Show skips the row and everything under it.
        row.SetActive(false);
    }
}
