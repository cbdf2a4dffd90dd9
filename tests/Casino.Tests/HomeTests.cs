/*
 * Tests the sign-in and Home scenes: login failure and remembered names, the game buttons with
 * stopped or blocked games, password change, history totals, withdraw requests, pushes from the
 * server, and the quit buttons. Each test builds a fresh Harness, drives the UI by name and waits
 * for the server's reply events before asserting. One test also opens a second WebSocket as the
 * same player through the nested Device class, so a bet placed outside the UI still reaches this
 * client's balance and history.
 */
using System;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;
using static Harness;

public class HomeTests
{
    [Fact]
    public void SignInShowsNameAndBalanceAWrongPasswordStopsTheLoaderAndRememberMeFillsTheNameOnTheNextStart()
    {
        using (Harness h = new Harness())
        {
            h.Do("type Input_UserName demo");
            h.Do("type Input_Password wrong");
            h.Do("click BtnLogin");
            // The loader appears on the click and stays until the AppLunchDetails reply. A refused
            // sign-in hides it again and leaves the player on Login.
            Assert.NotNull(GameObject.Find("LoaderScreen"));
            h.Await("AppLunchDetails");
            h.Wait(0.3);
            Assert.Equal("LOGIN: Invalid username or password.", h.Message());
            Assert.Null(GameObject.Find("LoaderScreen"));
            Assert.Equal("Login", h.Scene);

            h.Do("toggle Rem_Pass_Toggle on");
            h.Login();
            Assert.Equal("Name : demo", h.Text("TxtUserName"));
            Assert.Equal("Balance : ₹5000", h.Text("TxtTotalChips"));
            Assert.Null(GameObject.Find("LoaderScreen"));

            // Boot restarts the program on the same prefs file. With Remember Me on, the name is
            // filled in and the toggle comes back on.
            h.Boot();
            Assert.Equal("demo", h.Text("Input_UserName"));
            // The password is not kept on the device: it is typed again.
            Assert.Equal("", h.Text("Input_Password"));
            // The file named by CASINO_PREFS is read whole to check that the password text never
            // reaches it.
            Assert.DoesNotContain("demo123", System.IO.File.ReadAllText(Environment.GetEnvironmentVariable("CASINO_PREFS")));
            Assert.True(GameObject.Find("Rem_Pass_Toggle").GetComponent<UnityEngine.UI.Toggle>().isOn);

            // Turning the toggle off before signing in means the next start fills neither field.
            h.Do("toggle Rem_Pass_Toggle off");
            h.Login();
            h.Boot();
            Assert.Equal("", h.Text("Input_UserName"));
            Assert.Equal("", h.Text("Input_Password"));
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void GameButtonsAskGameStopThenLoadTheirSceneShowUnavailableWhenStoppedAndGameBlockWhenBlocked()
    {
        using (Harness h = new Harness())
        {
            // Both commands run before sign-in, so the block arrives in the sign-in reply's
            // block_games and the stop applies to every game button.
            h.Server.Command("block game lucky_cards_16");
            h.Server.Command("stop games");
            h.Login();
            Assert.Equal(0, Engine.Errors); // all thirteen buttons found

            // Blocked in the sign-in reply's block_games: no request, the GAME BLOCK message.
            h.Do("click BtnLuckyCard_16");
            Assert.Equal("GAME BLOCK: This game is blocked.!", h.Message());
            Assert.Empty(h.Sent("GAME_STOP"));

            // Pairs each button with the scene index that Clicked_Game should hold. Both arrays
            // must keep the same order and length.
            string[] buttons = { "BtnLuckyCard_12", "BtnTripleChanse", "BtnRoullate00", "BtnRoullate0", "BtnSpintoWin", "BtnRoullate_Mini",
                "BtnRoullate_Mini_Green", "BtnFunTarget", "BtnUnderBahar", "BtnEuropianRoullate", "BtnSorat" };
            int[] scenes = { 5, 3, 6, 7, 8, 9, 14, 10, 11, 12, 13 };
            for (int i = 0; i < buttons.Length; i++)
            {
                // Dismisses the previous message before the next button is clicked.
                h.Do("click BtnCloseMSG");
                h.Do("click " + buttons[i]);
                // Each click sends one GAME_STOP. Because games are stopped, reply number i + 1
                // belongs to button i, and the scene stays Home with the unavailable message.
                h.Until(() => h.Received("GAME_STOP").Length == i + 1, 5, "GAME_STOP of " + buttons[i]);
                h.Wait(0.1);
                Assert.Equal(scenes[i], HomeHendler.Inst.Clicked_Game);
                Assert.Equal("GAME", h.Text("Txt_Title"));
                Assert.EndsWith("is currently unavailable please try again later.!", h.Text("Txt_Message"));
                Assert.Equal("Home", h.Scene);
            }

            // With games started again, the same GAME_STOP check lets BtnSorat load its scene. Its
            // build index, 13, matches its entry in the scene array.
            h.Server.Command("start games");
            h.Do("click BtnSorat");
            h.Until(() => h.Scene == "Sorat", 5, "Sorat");
            Assert.Equal(13, UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
        }
    }

    [Fact]
    public void ChangePasswordChecksItsFieldsThenSendsClosesShowsTheServersMessageAndTheNewPasswordSignsIn()
    {
        using (Harness h = new Harness())
        {
            h.Login();
            h.Do("click BtnOpenChangePass");
            // The password screen opens and closes by its x scale, 1 when shown and 0 when hidden.
            Assert.Equal(1f, GameObject.Find("PassScreen").transform.localScale.x);

            // The checks run in this order: the current password must match, both new fields must
            // be filled, and new and confirm must be equal. A failed check sends no ResetPassword.
            h.Do("type Input_OldPass abc");
            h.Do("click BtnChangePassword");
            Assert.Equal("RESET PASSWORD ERROR: Please enter your current password.!", h.Message());
            h.Do("type Input_OldPass demo123");
            h.Do("type Input_NewPass fresh99");
            h.Do("click BtnChangePassword");
            Assert.Equal("RESET PASSWORD ERROR: Please enter new or confirm password.!", h.Message());
            h.Do("type Input_ConfPass fresh98");
            h.Do("click BtnChangePassword");
            Assert.Equal("RESET PASSWORD ERROR: New password and confirm password not match.!", h.Message());
            Assert.Empty(h.Sent("ResetPassword"));

            h.Do("type Input_ConfPass fresh99");
            h.Do("click BtnChangePassword");
            h.Await("ResetPassword");
            h.Wait(0.3);
            Assert.Contains("\"password\":\"fresh99\"", h.Sent("ResetPassword")[0]);
            Assert.Equal("PASSWORD RESET: Password changed successfully.", h.Message());
            Assert.Equal(0f, GameObject.Find("PassScreen").transform.localScale.x);
            Assert.Null(GameObject.Find("LoaderScreen"));

            // After the change the old password demo123 is refused, and the new one signs in.
            h.Boot();
            h.Do("type Input_UserName demo");
            h.Do("type Input_Password demo123");
            h.Do("click BtnLogin");
            h.Await("AppLunchDetails");
            h.Wait(0.3);
            Assert.Equal("LOGIN: Invalid username or password.", h.Message());
            h.Login("demo", "fresh99");
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void HistoryShowsTheServersTotalsOfPlayWinAndEndAndCloses()
    {
        using (Harness h = new Harness())
        {
            h.Login();
            h.Server.Command("result SINGLE_CHANCE 7");
            // The same player bets 10 on 7 from another device; 7 pays 9x, claimed automatically.
            using (Device other = new Device(h.Server.Port))
                other.Bet("SINGLE_CHANCE", "7", 10);
            // Balance path: 5000 - 10 + 90 = 5080. Auto-claim credits the win without any action
            // in this client.
            h.Until(() => h.Text("TxtTotalChips") == "Balance : ₹5080", 30, "the win in the balance");

            h.Do("click BtnOpenHistory");
            h.Await("GAME_HISTORY");
            h.Wait(0.5);
            Assert.Equal(1f, GameObject.Find("History").transform.localScale.x);
            Assert.Equal("10", h.Text("Txt_TotalPlay"));
            Assert.Equal("90", h.Text("Txt_Total_Win"));
            // Txt_Total_End shows play minus win: 10 - 90 = -80.
            Assert.Equal("-80", h.Text("Txt_Total_End"));

            h.Do("click BtnCloseHistory");
            h.Wait(0.5);
            Assert.Equal(0f, GameObject.Find("History").transform.localScale.x);
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void WithdrawEnableSendsTheRequestAndTheReplySetsTheButton()
    {
        using (Harness h = new Harness())
        {
            h.Login();
            Assert.True(Interactable("BTN_WTD_Active"));
            // The button is disabled from the click until the reply re-enables it, so only one
            // SET_WITHDRAW_ENABLE is sent.
            h.Do("click BTN_WTD_Active");
            Assert.False(Interactable("BTN_WTD_Active"));
            Assert.Single(h.Sent("SET_WITHDRAW_ENABLE"));
            h.Await("SET_WITHDRAW_ENABLE");
            h.Wait(0.3);
            Assert.Equal("0", GS.Inst.WTD_ACCESS);
            Assert.True(Interactable("BTN_WTD_Active"));
            Assert.Equal("WITHDRAW REQUEST: Your request sent successfully...", h.Message());
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void BlockPushesStoreTheGameListReturnABlockedUserToLoginAndTheWalletRedrawsTheBalance()
    {
        using (Harness h = new Harness())
        {
            h.Login();
            h.Server.Command("block game lucky_cards_16");
            // The GAME_BLOCK push after sign-in updates the stored list, so the button is refused
            // without a GAME_STOP request.
            h.Await("GAME_BLOCK");
            h.Wait(0.2);
            h.Do("click BtnLuckyCard_16");
            Assert.Equal("GAME BLOCK: This game is blocked.!", h.Message());
            Assert.Empty(h.Sent("GAME_STOP"));
            h.Server.Command("unblock game lucky_cards_16");
            h.Server.Command("stop games");
            // The wait polls IsBlock_Game until the unblock push has cleared lucky_cards_16. Only
            // then does the click send its single GAME_STOP.
            h.Until(() => !GS.Inst.IsBlock_Game("lucky_cards_16"), 5, "the unblock");
            h.Do("click BtnLuckyCard_16");
            Assert.Single(h.Sent("GAME_STOP"));
            h.Await("GAME_STOP");

            h.Do("click BtnOpenWithdraw");
            h.Do("type Input_Amount 300");
            h.Do("click BtnPlaceRequest");
            // The UPDATED_WALLET push after the 300 withdraw request redraws Home's balance as
            // 4700.
            h.Await("UPDATED_WALLET");
            h.Wait(0.3);
            Assert.Equal("Balance : ₹4700", h.Text("TxtTotalChips"));

            // A USER_BLOCK push sends the player back to Login with the operator's message.
            h.Server.Command("block user demo");
            h.Await("USER_BLOCK");
            h.Until(() => h.Scene == "Login", 5, "Login");
            Assert.Equal("USER BLOCK: Your account has been blocked by the operator.", h.Message());
            h.Do("type Input_UserName demo");
            h.Do("type Input_Password demo123");
            h.Do("click BtnLogin");
            // The refused sign-in is the second AppLunchDetails reply of the test. Unblocking lets
            // the ordinary Login succeed.
            h.Until(() => h.Received("AppLunchDetails").Length == 2, 5, "the refused sign-in");
            h.Wait(0.3);
            Assert.Equal("LOGIN: Your account is blocked. Please contact the operator.", h.Message());
            h.Server.Command("unblock user demo");
            h.Login();
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void CloseButtonsOfLoginAndHomeEndTheProgram()
    {
        using (Harness h = new Harness())
        {
            h.Do("click BtnClose");
            Assert.True(Engine.QuitRequested);
            // The quit flag is reset between the two clicks, so the second assertion comes only
            // from Home's BTN_Close.
            Engine.QuitRequested = false;
            h.Login();
            h.Do("click BTN_Close");
            Assert.True(Engine.QuitRequested);
        }
    }

    /// <summary>A second connection of the same player, as from another device.</summary>
    sealed class Device : IDisposable
    {
        readonly ClientWebSocket ws = new ClientWebSocket();

        public Device(int port)
        {
            // Connects a raw WebSocket to the same test server port and signs in as demo in the
            // constructor. A refusal fails the test at once.
            ws.ConnectAsync(new Uri("ws://127.0.0.1:" + port + "/"), CancellationToken.None).Wait();
            Assert.Contains("\"err\":false", Ask("{\"en\":\"AppLunchDetails\",\"data\":{\"user_name\":\"demo\",\"password\":\"demo123\"}}", "AppLunchDetails"));
        }

        /// <summary>Places the bet as soon as the round takes bets.</summary>
        public void Bet(string prefix, string key, int amount)
        {
            // The request JSON is built by hand as {"en": prefix_PLACE_BET, "data":
            // {"card_details": {key: amount}}}, without an AC flag.
            string bet = "{\"en\":\"" + prefix + "_PLACE_BET\",\"data\":{\"card_details\":{\"" + key + "\":" + amount + "}}}";
            DateTime end = DateTime.Now.AddSeconds(25);
            // Resends the bet every 300 ms until a reply carries "err":false, which happens only
            // once the round takes bets. The test fails after 25 s.
            while (!Ask(bet, prefix + "_PLACE_BET").Contains("\"err\":false"))
            {
                Assert.True(DateTime.Now < end, "the round took no bet");
                Thread.Sleep(300);
            }
        }

        /// <summary>
        /// Sends one JSON request and returns the first received frame whose text names the given
        /// event. Frames for other events, such as pushes, are skipped, and the wait has no time
        /// limit.
        /// </summary>
        string Ask(string json, string en)
        {
            ws.SendAsync(Encoding.UTF8.GetBytes(json), WebSocketMessageType.Text, true, CancellationToken.None).Wait();
            byte[] buffer = new byte[1 << 16];
            while (true)
            {
                // Each receive fills the 64 KiB buffer, and only r.Count bytes of that frame are
                // decoded.
                WebSocketReceiveResult r = ws.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None).Result;
                string text = Encoding.UTF8.GetString(buffer, 0, r.Count);
                if (text.Contains("\"en\":\"" + en + "\"")) return text;
            }
        }

        /// <summary>
        /// Abort drops the connection without a close handshake before the socket is disposed.
        /// </summary>
        public void Dispose() { ws.Abort(); ws.Dispose(); }
    }
}
