/*
 * Routes each JSON message raised by SocketHandler.OnSocketResponse to the screen or game manager
 * that owns it. ReceiveData reads the event name from "en" and the payload from "data", and one
 * switch picks a case per name; a name with no case is logged and then dropped. Most reply cases
 * parse the envelope's "err" flag first: true shows "msg" in a CommenMSG popup, false hands the
 * payload to a singleton's method or writes fields on GS.Inst. Game events come in one block per
 * game scene, and the wallet and block cases pick their target from the active scene's name.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Receiver component: it holds no state of its own beyond the static Inst reference, and all work
/// happens inside ReceiveData.
/// </summary>
public class SocketEventReceiver : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake and not cleared anywhere here. With more than one instance, whichever woke
    /// last is the one stored.
    /// </summary>
    public static SocketEventReceiver Inst;

    /// <summary>
    /// Unity runs Awake before OnEnable, so Inst is already assigned when the subscription below
    /// first lets an event in.
    /// </summary>
    private void Awake()
    {
        Inst = this;
    }

    /// <summary>
    /// Subscribing here and removing in OnDisable keeps ReceiveData attached exactly while the
    /// component is enabled. Disabling and enabling again re-adds it once, because each enable is
    /// matched by one removal.
    /// </summary>
    private void OnEnable()
    {
        SocketHandler.OnSocketResponse += ReceiveData;
    }
    /// <summary>
    /// The event is static, so it holds a reference to this handler. Without this removal it would
    /// keep calling ReceiveData on a disabled or destroyed object, for example after a scene change
    /// unloads it.
    /// </summary>
    private void OnDisable()
    {
        SocketHandler.OnSocketResponse -= ReceiveData;
    }
    /// <summary>
    /// Handles one socket message. The envelope e carries "en", "data" and, for reply events, "err"
    /// and "msg"; payload fields are read from data. Each value is turned to text with ToString and
    /// trimmed before parsing. If a flag does not read true or false, or a number does not parse,
    /// the parse throws and the rest of that case never runs. Cases reach UI and game objects
    /// through their static Inst fields, so each case needs the object it calls to exist in the
    /// loaded scene.
    /// </summary>
    internal void ReceiveData(JSONObject e)
    {

        // Only double-quote characters are trimmed here, not the configured trim array. A
        // serialized name "hb" with quotes becomes hb and matches its case. Matching is exact and
        // case-sensitive, so any other spelling skips every case.
        string event_name = e.GetField("en").ToString().Trim(new char[] { '"' });
        // Some cases never read data. Reply flags and messages come from e itself, not from this
        // payload.
        JSONObject data = e.GetField("data");
        // Logged before the switch, so an event with no matching case still shows up in the log.
        Debug.Log("event name-----" + event_name);

        // No default branch: an unmatched name ends the method here. Cases with nothing but break
        // consume their event with no effect.
        switch (event_name)
        {
            // Login reply. On error the loader stops and msg appears under the LOGIN title. On
            // success the user profile is copied into GS.Inst._userData, optional flags and the
            // block list are stored, and the Home scene is loaded.
            case "AppLunchDetails":
                // Read from the envelope, not from data, and trimmed with
                // Casino_Config.Inst.trim_char_arry like every other value parsed in this switch.
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    PreeLoader.Inst.Stop_Loader();
                    CommenMSG.Inst.MSG("LOGIN", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    // First step of the success path; like every flag here it must read true or
                    // false after trimming, or nothing below it runs.
                    GS.Inst.Rejoin = bool.Parse(data.GetField("rejoin").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                    // Id, name and table id are stored as trimmed text with no parsing, so any
                    // value is accepted as it arrives.
                    GS.Inst._userData.Id = data.GetField("_id").ToString().Trim(Casino_Config.Inst.trim_char_arry);
                    GS.Inst._userData.Name = data.GetField("user_name").ToString().Trim(Casino_Config.Inst.trim_char_arry);
                    // double.Parse uses the current culture's number format. A value that does not
                    // parse throws here, leaving the later fields and the scene load undone.
                    GS.Inst._userData.TotalChips = double.Parse(data.GetField("chips").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                    GS.Inst._userData.WonChips = double.Parse(data.GetField("game_winning").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                    // Stored in the same pass as the balances, before the winnings sum that
                    // follows.
                    GS.Inst._userData.CurrentTableId = data.GetField("table_id").ToString().Trim(Casino_Config.Inst.trim_char_arry);
                    // The shown balance includes winnings. With chips 500 and game_winning 120,
                    // TotalChips becomes 620 and WonChips stays 120. The two assignments above must run
                    // before this sum, or it adds a stale WonChips.
                    GS.Inst._userData.TotalChips = GS.Inst._userData.TotalChips + GS.Inst._userData.WonChips;
                    // The is_withdraw flag is optional: when flags has no such field, WTD_ACCESS
                    // keeps whatever value it already held. The flags object itself is read
                    // unconditionally.
                    if (data.GetField("flags").HasField("is_withdraw"))
                    {
                        // Kept as text, not parsed; the withdraw-enable case below compares the
                        // same field against "0".
                        GS.Inst.WTD_ACCESS = data.GetField("flags").GetField("is_withdraw").ToString().Trim(Casino_Config.Inst.trim_char_arry);
                    }
                    // The raw block_games JSON is stored as it arrives. The GAME_BLOCK case below
                    // overwrites the same field in the same way.
                    GS.Inst.Block_Game_List = data.GetField("block_games");
                    // Both branches load the scene named Home, so the scene change happens
                    // whatever rejoin holds; the parsed flag stays stored on GS.Inst.
                    if (GS.Inst.Rejoin)
                    {
                        SceneManager.LoadScene("Home");
                    }
                    else
                    {
                        SceneManager.LoadScene("Home");
                    }
                }
                break;

            // Heartbeat reply: marks the socket Running and sets isPongReceived. No payload or err
            // field is read, so this case works however data is shaped.
            case "hb":
                SocketHandler.Inst._socketState = SocketState.Running;
                SocketHandler.Inst.isPongReceived = true;
                break;

            // Withdraw-enable reply. On success is_withdraw replaces WTD_ACCESS; the withdraw
            // button is updated only when Home is the active scene, while the confirmation popup
            // appears from any scene.
            case "SET_WITHDRAW_ENABLE":
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("WITHDRAW REQUEST",
                                        e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    // Read from data directly here, whereas the login reply reads it from
                    // data.flags.
                    GS.Inst.WTD_ACCESS = data.GetField("is_withdraw").ToString().Trim(Casino_Config.Inst.trim_char_arry);
                    Scene scene = SceneManager.GetActiveScene();
                    if (scene.name == "Home")
                    {
                        // Only the text "0" makes the button interactable; any other value, for
                        // example "1", disables it.
                        if (GS.Inst.WTD_ACCESS.Equals("0"))
                            HomeHendler.Inst.BTN_WTD_Active.interactable = true;
                        else
                            HomeHendler.Inst.BTN_WTD_Active.interactable = false;
                    }
                    // Shown after the button update, in every scene, as long as err was false.
                    CommenMSG.Inst.MSG("WITHDRAW REQUEST", "Your request sent successfully...");
                }
                break;

            // Password reset reply. No err check: the change-password screen closes and the loader
            // stops before data.message is read, so those two steps have already run even if
            // reading the message throws.
            case "ResetPassword":
                HomeHendler.Inst.Close_Changepass_SC();
                PreeLoader.Inst.Stop_Loader();
                CommenMSG.Inst.MSG("PASSWORD RESET", data.GetField("message").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                break;

            // Opens the History object with GS.Inst.iTwin_Open and then fills it. GameObject.Find
            // matches only active objects by name; when none matches it returns null and the call
            // chain throws before SET_HOME_HISTORY_DATA runs.
            case "GAME_HISTORY":
                GS.Inst.iTwin_Open(GameObject.Find("History").gameObject);
                HomeHendler.Inst.SET_HOME_HISTORY_DATA(data);
                break;

            // Withdraw details reply: an error opens DETAILS ERROR with msg, success passes the
            // whole payload to Withdraw_Hendler.SET_DATA.
            case "WITHDRAW_DETAILS":
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("DETAILS ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {

                    // Receives data unchanged; any field reading happens inside that method.
                    Withdraw_Hendler.Inst.SET_DATA(data);
                }
                break;
            // Withdraw placement only reports the outcome; no list or balance is refreshed by this
            // case.
            case "PLACE_WITHDRAW_REQUEST":
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("REQUEST ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    CommenMSG.Inst.MSG("WITHDRAW REQUEST", "Your request successfully Send...");
                }
                break;

            // Cancel reply is gated on the envelope's flag field rather than err: true shows msg
            // under REQUEST ERROR; false clears the listed cells, confirms, and asks for a fresh
            // transaction list.
            case "CANCEL_WITHDRAW_REQUEST":
                if (bool.Parse(e.GetField("flag").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("REQUEST ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    // DE_cells has already run when the popup opens and the request below is sent.
                    Withdraw_Hendler.Inst.DE_cells();
                    CommenMSG.Inst.MSG("REQUEST CANCEL", "Your request canceled successfully...");
                    // The list is not rebuilt here: the TRANSACTIONS reply comes back through this
                    // same method, and its case below hands the new list to SET_TRANSECTION_LIST.
                    SocketHandler.Inst.SendData(SocketEventManager.Inst.TRANSACTIONS());
                }
                break;

            // Refills the withdraw transaction list, including in response to the request sent by
            // the cancel case above.
            case "TRANSACTIONS":
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("TRANSECTION LIST ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    Withdraw_Hendler.Inst.SET_TRANSECTION_LIST(data);
                }
                break;

            // Game stop reply. On success is_game_stop is parsed and passed to
            // HomeHendler.LoadGames. The active scene is not checked, so HomeHendler.Inst has to
            // be reachable whenever this event arrives.
            case "GAME_STOP":
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("GAME STOP", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    // Must read true or false after trimming; anything else throws before
                    // LoadGames is called.
                    bool is_game_stop = bool.Parse(data.GetField("is_game_stop").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                    HomeHendler.Inst.LoadGames(is_game_stop);
                }
                break;

            // Acts only when is_block parses true; a false value leaves the user where they are.
            // No err field is read for this event.
            case "USER_BLOCK":

                if (bool.Parse(data.GetField("is_block").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    // Both branches show the same USER BLOCK message; only outside the Login scene
                    // is build index 1 loaded as well.
                    Scene scene = SceneManager.GetActiveScene();
                    if (scene.name == "Login")
                    {
                        CommenMSG.Inst.MSG("USER BLOCK", data.GetField("message").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                    }
                    else
                    {
                        CommenMSG.Inst.MSG("USER BLOCK", data.GetField("message").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                        // MSG is called before LoadScene, so the popup is requested from the scene
                        // that is about to be replaced.
                        SceneManager.LoadScene(1);
                    }
                }
                break;

            // Replaces the block list, then tests at most one game: the active scene name chooses
            // the key passed to IsBlock_Game and the manager to close. In scene Sorat, for
            // example, only lucky_sorat is tested, and if IsBlock_Game returns true
            // Sorat_Manager.CLOSE_GAME runs. In Home, Login or any scene not named below, only the
            // list is updated.
            case "GAME_BLOCK":
                // Stored first, so every IsBlock_Game call in this case comes after the new list
                // is in place.
                GS.Inst.Block_Game_List = data.GetField("block_games");
                if (SceneManager.GetActiveScene().name == "16LuckyCards")
                {
                    // Scene 16LuckyCards is tested against the key lucky_cards_16, and
                    // 12LuckyCards below against lucky_cards_12.
                    if (GS.Inst.IsBlock_Game("lucky_cards_16") == true)
                    {
                        Lucky16_Manager.Inst.CLOSE_GAME();
                    }
                }
                else
                {
                    if (SceneManager.GetActiveScene().name == "12LuckyCards")
                    {
                        if (GS.Inst.IsBlock_Game("lucky_cards_12") == true)
                        {
                            Lucky12_Manager.Inst.CLOSE_GAME();
                        }
                    }
                    else
                    {
                        // The DoubleChance scene is tested against the key triple_chance and
                        // closed through BTN_CLOSE_DIRECT instead of a CLOSE_GAME method.
                        if (SceneManager.GetActiveScene().name == "DoubleChance")
                        {
                            if (GS.Inst.IsBlock_Game("triple_chance") == true)
                            {
                                DoubleChanceHendler.Inst.BTN_CLOSE_DIRECT();
                            }
                        }
                        else
                        {
                            // SpinToWin pairs with the key single_chance, and FunTarget below with
                            // single_chance_3d.
                            if (SceneManager.GetActiveScene().name == "SpinToWin")
                            {
                                if (GS.Inst.IsBlock_Game("single_chance") == true)
                                {
                                    Spintowin_Manager.Inst.CLOSE_GAME();
                                }
                            }
                            else
                            {
                                if (SceneManager.GetActiveScene().name == "FunTarget")
                                {
                                    if (GS.Inst.IsBlock_Game("single_chance_3d") == true)
                                    {
                                        Fun_Manager.Inst.CLOSE_GAME();
                                    }
                                }
                                else
                                {
                                    // Sorat pairs with lucky_sorat.
                                    if (SceneManager.GetActiveScene().name == "Sorat")
                                    {
                                        if (GS.Inst.IsBlock_Game("lucky_sorat") == true)
                                        {
                                            Sorat_Manager.Inst.CLOSE_GAME();
                                        }
                                    }
                                    else
                                    {
                                        // Both mini-wheel scenes close through
                                        // Roullate_Mini_Manager but test separate keys, so a
                                        // listed roulette_zero_3d closes only Roulate_Mini and a
                                        // listed roulette_zero_3d_green only Roulate_Mini_Green.
                                        if (SceneManager.GetActiveScene().name == "Roulate_Mini")
                                        {
                                            if (GS.Inst.IsBlock_Game("roulette_zero_3d") == true)
                                            {
                                                Roullate_Mini_Manager.Inst.CLOSE_GAME();
                                            }
                                        }
                                        else
                                        {
                                            if (SceneManager.GetActiveScene().name == "Roulate_Mini_Green")
                                            {
                                                if (GS.Inst.IsBlock_Game("roulette_zero_3d_green") == true)
                                                {
                                                    Roullate_Mini_Manager.Inst.CLOSE_GAME();
                                                }
                                            }
                                            else
                                            {
                                                // European_Roullate pairs with roulette_european,
                                                // Roulate_00 with roulette and Roulate_0 with
                                                // roulette_zero.
                                                if (SceneManager.GetActiveScene().name == "European_Roullate")
                                                {
                                                    if (GS.Inst.IsBlock_Game("roulette_european") == true)
                                                    {
                                                        EU_Manager.Inst.CLOSE_GAME();
                                                    }
                                                }
                                                else
                                                {
                                                    if (SceneManager.GetActiveScene().name == "Roulate_00")
                                                    {
                                                        if (GS.Inst.IsBlock_Game("roulette") == true)
                                                        {
                                                            Roullate00_Manager.Inst.CLOSE_GAME();
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (SceneManager.GetActiveScene().name == "Roulate_0")
                                                        {
                                                            if (GS.Inst.IsBlock_Game("roulette_zero") == true)
                                                            {
                                                                Roullate_0_Manager.Inst.CLOSE_GAME();
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // Last test: UndeBahar pairs with andar_bahar. Past
                                                            // this point no scene remains to check, so the case
                                                            // ends.
                                                            if (SceneManager.GetActiveScene().name == "UndeBahar")
                                                            {
                                                                if (GS.Inst.IsBlock_Game("andar_bahar") == true)
                                                                {
                                                                    UB_Manager.Inst.CLOSE_GAME();
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                break;
            #region UPDATED_WALLET
            // Wallet push. Both balances are overwritten from the payload, then the active scene
            // decides which board redraws them. Unlike the login reply, TotalChips here is the raw
            // chips value: chips 500 and game_winning 120 leave TotalChips at 500 and WonChips at
            // 120.
            case "UPDATED_WALLET":
                // Parsed with double.Parse; a value that does not parse throws here, before any
                // board redraw.
                GS.Inst._userData.TotalChips = double.Parse(data.GetField("chips").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                GS.Inst._userData.WonChips = double.Parse(data.GetField("game_winning").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                // Only one branch of this chain runs. Scenes outside it, such as Login, get the
                // new values stored with no redraw.
                if (SceneManager.GetActiveScene().name == "16LuckyCards")
                {
                    // Each game's board reads from its own manager; this call is made only after
                    // both balances above are stored.
                    Lucky16_Manager.Inst.Board_DATA_SET();
                }
                else
                {
                    if (SceneManager.GetActiveScene().name == "12LuckyCards")
                    {
                        Lucky12_Manager.Inst.Board_DATA_SET();
                    }
                    else
                    {
                        if (SceneManager.GetActiveScene().name == "DoubleChance")
                        {
                            DoubleChanceHendler.Inst.Board_DATA_SET();
                        }
                        else
                        {
                            if (SceneManager.GetActiveScene().name == "Roulate_00")
                            {
                                Roullate00_Manager.Inst.Board_DATA_SET();
                            }
                            else
                            {
                                // Roulate_0 redraws through Board_DATA; every other game scene in
                                // this chain calls Board_DATA_SET.
                                if (SceneManager.GetActiveScene().name == "Roulate_0")
                                {
                                    Roullate_0_Manager.Inst.Board_DATA();
                                }
                                else
                                {
                                    if (SceneManager.GetActiveScene().name == "Roulate_Mini")
                                    {
                                        Roullate_Mini_Manager.Inst.Board_DATA_SET();
                                    }
                                    else
                                    {
                                        // Roulate_Mini and Roulate_Mini_Green both redraw through
                                        // the same Roullate_Mini_Manager.
                                        if (SceneManager.GetActiveScene().name == "Roulate_Mini_Green")
                                        {
                                            Roullate_Mini_Manager.Inst.Board_DATA_SET();
                                        }
                                        else
                                        {
                                            if (SceneManager.GetActiveScene().name == "SpinToWin")
                                            {
                                                Spintowin_Manager.Inst.Board_DATA_SET();
                                            }
                                            else
                                            {
                                                if (SceneManager.GetActiveScene().name == "FunTarget")
                                                {
                                                    Fun_Manager.Inst.Board_DATA_SET();
                                                }
                                                else
                                                {
                                                    if (SceneManager.GetActiveScene().name == "UndeBahar")
                                                    {
                                                        UB_Manager.Inst.Board_DATA_SET();
                                                    }
                                                    else
                                                    {
                                                        if (SceneManager.GetActiveScene().name == "European_Roullate")
                                                        {
                                                            EU_Manager.Inst.Board_DATA_SET();
                                                        }
                                                        else
                                                        {
                                                            if (SceneManager.GetActiveScene().name == "Sorat")
                                                            {
                                                                Sorat_Manager.Inst.Board_DATA_SET();
                                                            }
                                                            else
                                                            {
                                                                // Home is tested last and refreshes the dashboard
                                                                // balance instead of a game board.
                                                                if (SceneManager.GetActiveScene().name == "Home")
                                                                {
                                                                    HomeHendler.Inst.UPDATE_DASHBOARD_BALANCH();
                                                                }
                                                            }
                                                        }
                                                    }
                                                }

                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                break;
            #endregion

            #region Lucky16
            // Joining a round already in progress. LastScene_name is set to 16LuckyCards, the same
            // string GAME_BLOCK and UPDATED_WALLET compare the active scene against, then the
            // payload goes to JOIN_OLD_GAME. Each game block below opens with the same two steps
            // for its own scene.
            case "LUCKY_CARD_GAME_INFO":
                GS.Inst.LastScene_name = "16LuckyCards";
                Lucky16_Manager.Inst.JOIN_OLD_GAME(data);
                break;
            // Round events pass data straight to the manager: INIT_GAME to START_NEW_ROUND,
            // START_SPIN to START_SPIN, WINNER_DECLARE to WINNING_SCREEN and WIN to CONGO_WINNING.
            case "LUCKY_CARD_INIT_GAME":
                Lucky16_Manager.Inst.START_NEW_ROUND(data);
                break;
            // The status text is written first and the timer is then started from the payload; the
            // game blocks below use the same order.
            case "LUCKY_CARD_GAME_TIMER_START":
                Lucky16_Manager.Inst.TxtAdminText.text = "Timer Strarted";
                Lucky16_Manager.Inst.START_MAIN_TIMER(data);
                break;
            // Bet replies only report: an error opens PLACE BET ERROR with msg, success writes a
            // status line. No bet state is changed by this case.
            case "LUCKY_CARD_PLACE_BET":
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("PLACE BET ERROR",
                                        e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    Lucky16_Manager.Inst.TxtAdminText.text = "Bet successfully placed";
                }
                break;
            // Repeat-bet success has no branch, so only a failure produces anything visible from
            // this handler.
            case "LUCKY_CARD_REPEAT_BET":
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("REPEAT BET ERROR",
                                        e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                break;

            case "LUCKY_CARD_START_SPIN":
                Lucky16_Manager.Inst.START_SPIN(data);
                break;

            case "LUCKY_CARD_WINNER_DECLARE":
                Lucky16_Manager.Inst.WINNING_SCREEN(data);
                break;

            case "LUCKY_CARD_WIN":
                Lucky16_Manager.Inst.CONGO_WINNING(data);
                break;
            // Lucky16 is the only block whose lose event reads take from the payload. The other
            // blocks set Take to false on a loss or ignore the event.
            case "LUCKY_CARD_LOSE":
                Lucky16_Manager.Inst.Take = bool.Parse(data.GetField("take").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                break;
            // Cancel, leave and claim replies stop the loader before looking at err, so the loader
            // clears whichever way the reply goes. A successful cancel reloads the game history
            // list through CLICK_GAME_HISTORY.
            case "LUCKY_CARD_16_CANCEL_BET":
                PreeLoader.Inst.Stop_Loader();
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("GAME CANCEL ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    Lucky16_GameInfo_Manager.Inst.CLICK_GAME_HISTORY();
                }
                break;
            // A successful leave loads build index 2; on error the player stays in the game scene
            // with the popup.
            case "LUCKY_CARD_CLOSE_GAME":
                PreeLoader.Inst.Stop_Loader();
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("GAME LEAVE ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    UnityEngine.SceneManagement.SceneManager.LoadScene(2);
                }
                break;
            // History and report errors reuse the TICKET CLAIM ERROR title. On success, a
            // game_lists with Count 0 draws nothing and only stops the loader; with Count 3 the
            // payload goes to GAME_HISTORY_DATA_SET and this case leaves the loader alone.
            case "LUCKY_CARD_16_GAME_HISTORY":
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("TICKET CLAIM ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    if (data.GetField("game_lists").Count > 0)
                        Lucky16_GameInfo_Manager.Inst.GAME_HISTORY_DATA_SET(data);
                    else
                        PreeLoader.Inst.Stop_Loader();
                }
                break;
            // Report reply follows the same empty-list rule, routed to GAME_REPORT_DATA_SET.
            case "LUCKY_CARD_16_REPORT":
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("TICKET CLAIM ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    if (data.GetField("game_lists").Count > 0)
                        Lucky16_GameInfo_Manager.Inst.GAME_REPORT_DATA_SET(data);
                    else
                        PreeLoader.Inst.Stop_Loader();
                }
                break;
            // Single-ticket claim. On success BetPlaced is cleared, Take is set from the payload's
            // take, the history list and card history are reloaded, and the win and play texts are
            // reset.
            case "LUCKY_CARD_16_CLAIM":
                PreeLoader.Inst.Stop_Loader();
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("TICKET CLAIM ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    Lucky16_Manager.Inst.BetPlaced = false;
                    // Must read true or false; this block's claim, like its lose event, sets Take
                    // from the payload instead of forcing false.
                    Lucky16_Manager.Inst.Take = bool.Parse(data.GetField("take").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                    Lucky16_GameInfo_Manager.Inst.CLICK_GAME_HISTORY();
                    Lucky16_CardHistoryManager.Inst.SET_HISTO(data);
                    string cardnos = data.GetField("last_win_cards")[9].ToString().Trim(Casino_Config.Inst.trim_char_arry).Split('|')[0];
                    Lucky16_Manager.Inst.TxtWinChips.text = "WIN : ₹ 0";
                    Lucky16_Manager.Inst.TxtPlayChips.text = "0";
                }
                break;
            case "LUCKY_CARD_16_ALL_CLAIM":
                // An all-claim success leaves no claim pending and redraws history. Win and play
                // texts stay as they are here, unlike Roulate_0 and European.
                PreeLoader.Inst.Stop_Loader();
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("TICKET ALL CLAIM ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    Lucky16_Manager.Inst.Take = false;
                    Lucky16_GameInfo_Manager.Inst.CLICK_GAME_HISTORY();
                }
                break;
                #endregion

                #region Double Chance
            // Double Chance block: its events carry the TRIPLE prefix, drive DoubleChanceHendler
            // and record DoubleChance as the scene name.
            case "TRIPLE_GAME_INFO":
                GS.Inst.LastScene_name = "DoubleChance";
                DoubleChanceHendler.Inst.JOIN_OLD_GAME(data);
                break;
            case "TRIPLE_START_SPIN":
                DoubleChanceHendler.Inst.START_SPIN(data);
                break;
            // Status text first, then the timer, in the same order as the other game blocks.
            case "TRIPLE_GAME_TIMER_START":
                DoubleChanceHendler.Inst.TxtAdminText.text = "Timer Strarted";
                DoubleChanceHendler.Inst.START_MAIN_TIMER(data);
                break;
            case "TRIPLE_INIT_GAME":
                DoubleChanceHendler.Inst.START_NEW_ROUND(data);
                break;
            // Leave reply sits among the round events here but behaves as in the other blocks:
            // loader off, popup on error, build index 2 on success.
            case "TRIPLE_CLOSE_GAME":
                PreeLoader.Inst.Stop_Loader();
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("GAME LEAVE ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    UnityEngine.SceneManagement.SceneManager.LoadScene(2);
                }
                break;
            case "TRIPLE_WINNER_DECLARE":
                DoubleChanceHendler.Inst.WINNING_SCREEN(data);
                break;
            case "TRIPLE_WIN":
                DoubleChanceHendler.Inst.CONGO_WINNING(data);
                break;
            // A loss only clears Take; nothing else on the board changes here.
            case "TRIPLE_LOSE":
                DoubleChanceHendler.Inst.Take = false;
                break;
            case "TRIPLE_PLACE_BET":
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("PLACE BET ERROR",
                                        e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    DoubleChanceHendler.Inst.TxtAdminText.text = "Bet successfully placed";
                }
                break;
            // Claim success also reloads the totals. total_bet_amount and total_win_amount are
            // parsed into TotalPlay_Chips and TotalWin_Chips before Board_TEXT_DATA_SET and
            // SHOW_SPINED_VALUE run, so both calls come after the new totals are stored.
            case "TRIPLE_CLAIM":
                PreeLoader.Inst.Stop_Loader();
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("TICKET CLAIM ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    DoubleChanceHendler.Inst.BetPlaced = false;
                    DoubleChanceHendler.Inst.Take = false;
                    Tripple_GameInfoManager.Inst.CLICK_GAME_HISTORY();
                    // Only the last_win_cards array is passed here, while the other blocks hand
                    // their whole payload to a SET_HISTO method.
                    Tripple_WinHistoryManager.Inst.Playing_History_SET(data.GetField("last_win_cards"));
                    // Either parse throwing stops the claim before the board and text updates
                    // below.
                    DoubleChanceHendler.Inst.TotalPlay_Chips = double.Parse(data.GetField("total_bet_amount").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                    DoubleChanceHendler.Inst.TotalWin_Chips = double.Parse(data.GetField("total_win_amount").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                    DoubleChanceHendler.Inst.Board_TEXT_DATA_SET();
                    DoubleChanceHendler.Inst.SHOW_SPINED_VALUE();
                    // Written last, so after a successful claim these texts read WIN:0 and 0
                    // whatever the calls above left in them.
                    DoubleChanceHendler.Inst.TxtWinChips.text = "WIN:0";
                    DoubleChanceHendler.Inst.TxtPlayChips.text = "0";
                }
                break;
            // History and report replies use the list-length test described for the Lucky16 block.
            case "TRIPLE_GAME_HISTORY":
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("TICKET CLAIM ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    if (data.GetField("game_lists").Count > 0)
                        Tripple_GameInfoManager.Inst.GAME_HISTORY_DATA_SET(data);
                    else
                        PreeLoader.Inst.Stop_Loader();
                }
                break;
            case "TRIPLE_REPORT":
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("TICKET CLAIM ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    if (data.GetField("game_lists").Count > 0)
                        Tripple_GameInfoManager.Inst.GAME_REPORT_DATA_SET(data);
                    else
                        PreeLoader.Inst.Stop_Loader();
                }
                break;
            // Cancel and all-claim success both end by reloading the history list through
            // Tripple_GameInfoManager; neither touches Take or the texts.
            case "TRIPLE_CANCEL_BET":
                PreeLoader.Inst.Stop_Loader();
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("GAME CANCEL ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    Tripple_GameInfoManager.Inst.CLICK_GAME_HISTORY();
                }
                break;
            case "TRIPLE_ALL_CLAIM":
                PreeLoader.Inst.Stop_Loader();
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("TICKET ALL CLAIM ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    Tripple_GameInfoManager.Inst.CLICK_GAME_HISTORY();
                }
                break;
                #endregion

                #region Lucky12

            // Lucky 12 block: LUCKY_CARD_12 events driving the Lucky12 managers, recording
            // 12LuckyCards as the scene name.
            case "LUCKY_CARD_12_GAME_INFO":
                GS.Inst.LastScene_name = "12LuckyCards";
                Lucky12_Manager.Inst.JOIN_OLD_GAME(data);
                break;
            case "LUCKY_CARD_12_INIT_GAME":
                Lucky12_Manager.Inst.START_NEW_ROUND(data);
                break;
            case "LUCKY_CARD_12_GAME_TIMER_START":
                Lucky12_Manager.Inst.TxtAdminText.text = "Timer Strarted";
                Lucky12_Manager.Inst.START_MAIN_TIMER(data);
                break;
            case "LUCKY_CARD_12_PLACE_BET":
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("PLACE BET ERROR",
                                        e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    Lucky12_Manager.Inst.TxtAdminText.text = "Bet successfully placed";
                }
                break;
            case "LUCKY_CARD_12_REPEAT_BET":
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("REPEAT BET ERROR",
                                        e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                break;

            case "LUCKY_CARD_12_START_SPIN":
                Lucky12_Manager.Inst.START_SPIN(data);
                break;

            case "LUCKY_CARD_12_WINNER_DECLARE":
                Lucky12_Manager.Inst.WINNING_SCREEN(data);
                break;

            case "LUCKY_CARD_12_WIN":
                Lucky12_Manager.Inst.CONGO_WINNING(data);
                break;
            // Matched with no effect: a loss changes nothing in this block.
            case "LUCKY_CARD_12_LOSE":
                break;
            case "LUCKY_CARD_12_CANCEL_BET":
                PreeLoader.Inst.Stop_Loader();
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("GAME CANCEL ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    Lucky12_GameInfo_Manager.Inst.CLICK_GAME_HISTORY();
                }
                break;
            case "LUCKY_CARD_12_CLOSE_GAME":
                PreeLoader.Inst.Stop_Loader();
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("GAME LEAVE ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    UnityEngine.SceneManagement.SceneManager.LoadScene(2);
                }
                break;
            // History and report replies use the list-length test before handing data to
            // Lucky12_GameInfo_Manager.
            case "LUCKY_CARD_12_GAME_HISTORY":
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("TICKET CLAIM ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    if (data.GetField("game_lists").Count > 0)
                        Lucky12_GameInfo_Manager.Inst.GAME_HISTORY_DATA_SET(data);
                    else
                        PreeLoader.Inst.Stop_Loader();
                }
                break;
            case "LUCKY_CARD_12_REPORT":
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("TICKET CLAIM ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    if (data.GetField("game_lists").Count > 0)
                        Lucky12_GameInfo_Manager.Inst.GAME_REPORT_DATA_SET(data);
                    else
                        PreeLoader.Inst.Stop_Loader();
                }
                break;
            // Claim success here only reloads the history list; no bet flag, Take, card history or
            // text reset is done in this block.
            case "LUCKY_CARD_12_CLAIM":
                PreeLoader.Inst.Stop_Loader();
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("TICKET CLAIM ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    Lucky12_GameInfo_Manager.Inst.CLICK_GAME_HISTORY();
                }
                break;
            // All-claim likewise only reloads the history list.
            case "LUCKY_CARD_12_ALL_CLAIM":
                PreeLoader.Inst.Stop_Loader();
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("TICKET ALL CLAIM ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    Lucky12_GameInfo_Manager.Inst.CLICK_GAME_HISTORY();
                }
                break;
                #endregion

                #region Roulate_00
            // Roulette block for scene Roulate_00, driven by ROULETTE events with no further
            // prefix and by Roullate00_Manager.
            case "ROULETTE_GAME_INFO":
                GS.Inst.LastScene_name = "Roulate_00";
                Roullate00_Manager.Inst.JOIN_OLD_GAME(data);
                break;
            case "ROULETTE_INIT_GAME":
                Roullate00_Manager.Inst.START_NEW_ROUND(data);
                break;
            case "ROULETTE_GAME_TIMER_START":
                Roullate00_Manager.Inst.TxtAdminText.text = "Timer Strarted";
                Roullate00_Manager.Inst.START_MAIN_TIMER(data);
                break;
            case "ROULETTE_PLACE_BET":
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("PLACE BET ERROR",
                                        e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    Roullate00_Manager.Inst.TxtAdminText.text = "Bet successfully placed";
                }
                break;
            case "ROULETTE_REPEAT_BET":
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("REPEAT BET ERROR",
                                        e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                break;

            case "ROULETTE_START_SPIN":
                Roullate00_Manager.Inst.START_SPIN(data);
                break;

            // When Take is false the result ball is first moved to Win_wheel_Number, which the
            // claim case below stores, and only then is the winning screen shown. With Take true
            // the ball is left alone and only WINNING_SCREEN runs.
            case "ROULETTE_WINNER_DECLARE":
                if (Roullate00_Manager.Inst.Take == false)
                {
                    Roullate00_Result_Spinner.Inst.ResultBallSwap(Roullate00_Manager.Inst.Win_wheel_Number);
                }
                Roullate00_Manager.Inst.WINNING_SCREEN(data);
                break;

            case "ROULETTE_WIN":
                Roullate00_Manager.Inst.CONGO_WINNING(data);
                break;
            // Clearing Take means the next WINNER_DECLARE moves the ball before showing the
            // winning screen.
            case "ROULETTE_LOSE":
                Roullate00_Manager.Inst.Take = false;
                break;
            case "ROULETTE_CANCEL_BET":
                PreeLoader.Inst.Stop_Loader();
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("GAME CANCEL ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    Roullate00_GameInfo_Manager.Inst.CLICK_GAME_HISTORY();
                }
                break;
            case "ROULETTE_CLOSE_GAME":
                PreeLoader.Inst.Stop_Loader();
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("GAME LEAVE ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    UnityEngine.SceneManagement.SceneManager.LoadScene(2);
                }
                break;
            // History is gated on the info panel's horizontal scale rather than list length: with
            // localScale.x above zero the payload is applied, and at zero or below only the loader
            // stops. The report case below keeps the list-length test.
            case "ROULETTE_GAME_HISTORY":
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("TICKET CLAIM ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    if (Roullate00_GameInfo_Manager.Inst.transform.localScale.x > 0)
                    {
                        Roullate00_GameInfo_Manager.Inst.GAME_HISTORY_DATA_SET(data);
                    }
                    else
                    {
                        PreeLoader.Inst.Stop_Loader();
                    }
                }
                break;
            // Report keeps the game_lists Count test, so an empty report stops the loader even
            // when the panel is open.
            case "ROULETTE_REPORT":
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("TICKET CLAIM ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    if (data.GetField("game_lists").Count > 0)
                        Roullate00_GameInfo_Manager.Inst.GAME_REPORT_DATA_SET(data);
                    else
                        PreeLoader.Inst.Stop_Loader();
                }
                break;
            // Claim success clears BetPlaced and Take, reloads the history list, applies the
            // number history, then stores and shows the new wheel number and zeros both texts.
            case "ROULETTE_CLAIM":
                PreeLoader.Inst.Stop_Loader();
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("TICKET CLAIM ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    Roullate00_Manager.Inst.BetPlaced = false;
                    Roullate00_Manager.Inst.Take = false;
                    Roullate00_GameInfo_Manager.Inst.CLICK_GAME_HISTORY();
                    Roullate00_NumberHistory_Manager.Inst.SET_HISTO(data);
                    // Tenth last_win_cards entry (index 9), cut at the first '|': an entry "AB|CD"
                    // gives "AB", and text without '|' is kept whole.
                    string cardnos = data.GetField("last_win_cards")[9].ToString().Trim(Casino_Config.Inst.trim_char_arry).Split('|')[0];
                    // Stored so a later WINNER_DECLARE with Take false moves the ball to this same
                    // number again.
                    Roullate00_Manager.Inst.Win_wheel_Number = cardnos;
                    Roullate00_Result_Spinner.Inst.ResultBallSwap(cardnos);
                    Roullate00_Manager.Inst.TxtWinChips.text = "0";
                    Roullate00_Manager.Inst.TxtPlayChips.text = "0";
                }
                break;
            case "ROULETTE_ALL_CLAIM":
                PreeLoader.Inst.Stop_Loader();
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("TICKET ALL CLAIM ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    Roullate00_GameInfo_Manager.Inst.CLICK_GAME_HISTORY();
                }
                break;
                #endregion

                #region Roulate_0
            // Single-zero roulette block for scene Roulate_0, with ROULETTE_ZERO events driving
            // Roullate_0_Manager.
            case "ROULETTE_ZERO_GAME_INFO":
                GS.Inst.LastScene_name = "Roulate_0";
                Roullate_0_Manager.Inst.JOIN_OLD_GAME(data);
                break;
            case "ROULETTE_ZERO_INIT_GAME":
                Roullate_0_Manager.Inst.START_NEW_ROUND(data);
                break;
            case "ROULETTE_ZERO_GAME_TIMER_START":
                Roullate_0_Manager.Inst.TxtAdminText.text = "Timer Strarted";
                Roullate_0_Manager.Inst.START_MAIN_TIMER(data);
                break;
            case "ROULETTE_ZERO_PLACE_BET":
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("PLACE BET ERROR",
                                        e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    Roullate_0_Manager.Inst.TxtAdminText.text = "Bet successfully placed";
                }
                break;
            case "ROULETTE_ZERO_REPEAT_BET":
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("REPEAT BET ERROR",
                                        e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                break;

            case "ROULETTE_ZERO_START_SPIN":
                Roullate_0_Manager.Inst.START_SPIN(data);
                break;

            case "ROULETTE_ZERO_WINNER_DECLARE":
                Roullate_0_Manager.Inst.WINNING_SCREEN(data);
                break;

            case "ROULETTE_ZERO_WIN":
                Roullate_0_Manager.Inst.CONGO_WINNING(data);
                break;
            case "ROULETTE_ZERO_LOSE":
                Roullate_0_Manager.Inst.Take = false;
                break;
            case "ROULETTE_ZERO_CANCEL_BET":
                PreeLoader.Inst.Stop_Loader();
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("GAME CANCEL ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    Roullate_0_GameInfo_Manager.Inst.CLICK_GAME_HISTORY();
                }
                break;
            case "ROULETTE_ZERO_CLOSE_GAME":
                PreeLoader.Inst.Stop_Loader();
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("GAME LEAVE ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    UnityEngine.SceneManagement.SceneManager.LoadScene(2);
                }
                break;
            // Same panel-scale gate as the Roulate_00 block, applied to
            // Roullate_0_GameInfo_Manager.
            case "ROULETTE_ZERO_GAME_HISTORY":
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("TICKET CLAIM ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    if (Roullate_0_GameInfo_Manager.Inst.transform.localScale.x > 0)
                    {
                        Roullate_0_GameInfo_Manager.Inst.GAME_HISTORY_DATA_SET(data);
                    }
                    else
                    {
                        PreeLoader.Inst.Stop_Loader();
                    }
                }
                break;
            case "ROULETTE_ZERO_REPORT":
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("TICKET CLAIM ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    if (data.GetField("game_lists").Count > 0)
                        Roullate_0_GameInfo_Manager.Inst.GAME_REPORT_DATA_SET(data);
                    else
                        PreeLoader.Inst.Stop_Loader();
                }
                break;
            case "ROULETTE_ZERO_CLAIM":
                PreeLoader.Inst.Stop_Loader();
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("TICKET CLAIM ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    Roullate_0_Manager.Inst.BetPlaced = false;
                    Roullate_0_Manager.Inst.Take = false;
                    Roullate_0_GameInfo_Manager.Inst.CLICK_GAME_HISTORY();
                    // Number history comes from Roullate_0_10Card_History, fed the whole payload.
                    Roullate_0_10Card_History.Inst.SET_HISTO(data);
                    // Cut the same way as in the Roulate_00 claim and stored as Win_wheel_Number,
                    // but no ResultBallSwap is called in this block.
                    string cardnos = data.GetField("last_win_cards")[9].ToString().Trim(Casino_Config.Inst.trim_char_arry).Split('|')[0];
                    Roullate_0_Manager.Inst.Win_wheel_Number = cardnos;
                    Roullate_0_Manager.Inst.TxtWinChips.text = "0";
                    Roullate_0_Manager.Inst.TxtPlayChips.text = "0";
                }
                break;
            // All-claim success here also zeros the win and play texts alongside the history
            // reload, as the European block does.
            case "ROULETTE_ZERO_ALL_CLAIM":
                PreeLoader.Inst.Stop_Loader();
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("TICKET ALL CLAIM ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    Roullate_0_GameInfo_Manager.Inst.CLICK_GAME_HISTORY();
                    Roullate_0_Manager.Inst.TxtWinChips.text = "0";
                    Roullate_0_Manager.Inst.TxtPlayChips.text = "0";
                }
                break;
                #endregion

                #region Roulate_Mini
            // Mini-wheel block with ROULETTE_ZERO_3D events. It shares Roullate_Mini_Manager and
            // its helpers with the green block at the end, so both sets of events change the same
            // objects.
            case "ROULETTE_ZERO_3D_GAME_INFO":
                GS.Inst.LastScene_name = "Roulate_Mini";
                Roullate_Mini_Manager.Inst.JOIN_OLD_GAME(data);
                break;
            case "ROULETTE_ZERO_3D_INIT_GAME":
                Roullate_Mini_Manager.Inst.START_NEW_ROUND(data);
                break;
            case "ROULETTE_ZERO_3D_GAME_TIMER_START":
                Roullate_Mini_Manager.Inst.TxtAdminText.text = "Timer Strarted";
                Roullate_Mini_Manager.Inst.START_MAIN_TIMER(data);
                break;
            case "ROULETTE_ZERO_3D_PLACE_BET":
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("PLACE BET ERROR",
                                        e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    Roullate_Mini_Manager.Inst.TxtAdminText.text = "Bet successfully placed";
                }
                break;
            case "ROULETTE_ZERO_3D_REPEAT_BET":
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("REPEAT BET ERROR",
                                        e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                break;

            case "ROULETTE_ZERO_3D_START_SPIN":
                Roullate_Mini_Manager.Inst.START_SPIN(data);
                break;

            case "ROULETTE_ZERO_3D_WINNER_DECLARE":
                Roullate_Mini_Manager.Inst.WINNING_SCREEN(data);
                break;

            case "ROULETTE_ZERO_3D_WIN":
                Roullate_Mini_Manager.Inst.CONGO_WINNING(data);
                break;
            // This block and most later ones name the loss event with LOSS rather than LOSE; a
            // case runs only when the incoming name equals its label exactly.
            case "ROULETTE_ZERO_3D_LOSS":
                Roullate_Mini_Manager.Inst.Take = false;
                break;
            case "ROULETTE_ZERO_3D_CANCEL_BET":
                PreeLoader.Inst.Stop_Loader();
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("GAME CANCEL ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    Roullate_Mini_GameInfo_Manager.Inst.CLICK_GAME_HISTORY();
                }
                break;
            case "ROULETTE_ZERO_3D_CLOSE_GAME":
                PreeLoader.Inst.Stop_Loader();
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("GAME LEAVE ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    UnityEngine.SceneManagement.SceneManager.LoadScene(2);
                }
                break;
            // Panel-scale gate on Roullate_Mini_GameInfo_Manager, as in the other roulette blocks.
            case "ROULETTE_ZERO_3D_GAME_HISTORY":
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("TICKET CLAIM ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    if (Roullate_Mini_GameInfo_Manager.Inst.transform.localScale.x > 0)
                    {
                        Roullate_Mini_GameInfo_Manager.Inst.GAME_HISTORY_DATA_SET(data);
                    }
                    else
                    {
                        PreeLoader.Inst.Stop_Loader();
                    }
                }
                break;
            // Report keeps the list-length test.
            case "ROULETTE_ZERO_3D_REPORT":
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("TICKET CLAIM ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    if (data.GetField("game_lists").Count > 0)
                        Roullate_Mini_GameInfo_Manager.Inst.GAME_REPORT_DATA_SET(data);
                    else
                        PreeLoader.Inst.Stop_Loader();
                }
                break;
            case "ROULETTE_ZERO_3D_CLAIM":
                PreeLoader.Inst.Stop_Loader();
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("TICKET CLAIM ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    Roullate_Mini_Manager.Inst.BetPlaced = false;
                    Roullate_Mini_Manager.Inst.Take = false;
                    Roullate_Mini_GameInfo_Manager.Inst.CLICK_GAME_HISTORY();
                    Roullate_Mini_10CardHiistory.Inst.SET_HISTO(data);
                    // Same index-9 cut as in Roulate_00; the value is stored and also passed to
                    // ResultBallSwap on Roullate_Mini_ResultSpinner.
                    string cardnos = data.GetField("last_win_cards")[9].ToString().Trim(Casino_Config.Inst.trim_char_arry).Split('|')[0];
                    Roullate_Mini_Manager.Inst.Win_wheel_Number = cardnos;
                    Roullate_Mini_ResultSpinner.Inst.ResultBallSwap(cardnos);
                    // The win text is reset in the "WIN : ₹ 0" form here, while Roulate_00 and
                    // Roulate_0 reset it to a bare "0".
                    Roullate_Mini_Manager.Inst.TxtWinChips.text = "WIN : ₹ 0";
                    Roullate_Mini_Manager.Inst.TxtPlayChips.text = "0";
                }
                break;
            // All-claim success only reloads the history list, leaving Take and the texts as they
            // are.
            case "ROULETTE_ZERO_3D_ALL_CLAIM":
                PreeLoader.Inst.Stop_Loader();
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("TICKET ALL CLAIM ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    Roullate_Mini_GameInfo_Manager.Inst.CLICK_GAME_HISTORY();
                }
                break;
                #endregion

                #region European_Roullate
            // European block for scene European_Roullate, with ROULETTE_EUROPEAN events driving
            // EU_Manager and EU_GameInfo.
            case "ROULETTE_EUROPEAN_GAME_INFO":
                GS.Inst.LastScene_name = "European_Roullate";
                EU_Manager.Inst.JOIN_OLD_GAME(data);
                break;
            case "ROULETTE_EUROPEAN_INIT_GAME":
                EU_Manager.Inst.START_NEW_ROUND(data);
                break;
            case "ROULETTE_EUROPEAN_GAME_TIMER_START":
                EU_Manager.Inst.TxtAdminText.text = "Timer Strarted";
                EU_Manager.Inst.START_MAIN_TIMER(data);
                break;
            case "ROULETTE_EUROPEAN_PLACE_BET":
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("PLACE BET ERROR",
                                        e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    EU_Manager.Inst.TxtAdminText.text = "Bet successfully placed";
                }
                break;
            case "ROULETTE_EUROPEAN_REPEAT_BET":
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("REPEAT BET ERROR",
                                        e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                break;

            case "ROULETTE_EUROPEAN_START_SPIN":
                EU_Manager.Inst.START_SPIN(data);
                break;

            case "ROULETTE_EUROPEAN_WINNER_DECLARE":
                EU_Manager.Inst.WINNING_SCREEN(data);
                break;

            case "ROULETTE_EUROPEAN_WIN":
                EU_Manager.Inst.CONGO_WINNING(data);
                break;
            // Loss clears Take and nothing else.
            case "ROULETTE_EUROPEAN_LOSS":
                EU_Manager.Inst.Take = false;
                break;
            case "ROULETTE_EUROPEAN_CANCEL_BET":
                PreeLoader.Inst.Stop_Loader();
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("GAME CANCEL ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    EU_GameInfo.Inst.CLICK_GAME_HISTORY();
                }
                break;
            case "ROULETTE_EUROPEAN_CLOSE_GAME":
                PreeLoader.Inst.Stop_Loader();
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("GAME LEAVE ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    UnityEngine.SceneManagement.SceneManager.LoadScene(2);
                }
                break;
            // Panel-scale gate on EU_GameInfo; only the report case uses the list-length test.
            case "ROULETTE_EUROPEAN_GAME_HISTORY":
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("TICKET CLAIM ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    if (EU_GameInfo.Inst.transform.localScale.x > 0)
                    {
                        EU_GameInfo.Inst.GAME_HISTORY_DATA_SET(data);
                    }
                    else
                    {
                        PreeLoader.Inst.Stop_Loader();
                    }
                }
                break;
            case "ROULETTE_EUROPEAN_REPORT":
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("TICKET CLAIM ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    if (data.GetField("game_lists").Count > 0)
                        EU_GameInfo.Inst.GAME_REPORT_DATA_SET(data);
                    else
                        PreeLoader.Inst.Stop_Loader();
                }
                break;
            // Claim success clears BetPlaced and Take, reloads history, applies EU_10Card_History
            // and zeros both texts; no wheel number is stored in this block.
            case "ROULETTE_EUROPEAN_CLAIM":
                PreeLoader.Inst.Stop_Loader();
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("TICKET CLAIM ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    EU_Manager.Inst.BetPlaced = false;
                    EU_Manager.Inst.Take = false;
                    EU_GameInfo.Inst.CLICK_GAME_HISTORY();
                    EU_10Card_History.Inst.SET_HISTO(data);
                    EU_Manager.Inst.TxtWinChips.text = "0";
                    EU_Manager.Inst.TxtPlayChips.text = "0";
                }
                break;
            case "ROULETTE_EUROPEAN_ALL_CLAIM":
                PreeLoader.Inst.Stop_Loader();
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("TICKET ALL CLAIM ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    EU_GameInfo.Inst.CLICK_GAME_HISTORY();
                    EU_Manager.Inst.TxtWinChips.text = "0";
                    EU_Manager.Inst.TxtPlayChips.text = "0";
                }
                break;
                #endregion

                #region SpinToWin
            // SpinToWin block, with SINGLE_CHANCE events driving Spintowin_Manager. The
            // SINGLE_CHANCE_3D events belong to the FunTarget block; labels match whole names, so
            // the two prefixes never collide.
            case "SINGLE_CHANCE_GAME_INFO":
                GS.Inst.LastScene_name = "SpinToWin";
                Spintowin_Manager.Inst.JOIN_OLD_GAME(data);
                break;
            case "SINGLE_CHANCE_INIT_GAME":
                Spintowin_Manager.Inst.START_NEW_ROUND(data);
                break;
            case "SINGLE_CHANCE_GAME_TIMER_START":
                Spintowin_Manager.Inst.TxtAdminText.text = "Timer Strarted";
                Spintowin_Manager.Inst.START_MAIN_TIMER(data);
                break;
            case "SINGLE_CHANCE_PLACE_BET":
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("PLACE BET ERROR",
                                        e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    Spintowin_Manager.Inst.TxtAdminText.text = "Bet successfully placed";
                }
                break;
            case "SINGLE_CHANCE_REPEAT_BET":
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("REPEAT BET ERROR",
                                        e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                break;

            case "SINGLE_CHANCE_START_SPIN":
                Spintowin_Manager.Inst.START_SPIN(data);
                break;

            case "SINGLE_CHANCE_WINNER_DECLARE":
                Spintowin_Manager.Inst.WINNING_SCREEN(data);
                break;

            case "SINGLE_CHANCE_WIN":
                Spintowin_Manager.Inst.CONGO_WINNING(data);
                break;
            // Matched with no effect.
            case "SINGLE_CHANCE_LOSS":
                break;
            case "SINGLE_CHANCE_CANCEL_BET":
                PreeLoader.Inst.Stop_Loader();
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("GAME CANCEL ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    Spintowin_GameInfo.Inst.CLICK_GAME_HISTORY();
                }
                break;
            case "SINGLE_CHANCE_CLOSE_GAME":
                PreeLoader.Inst.Stop_Loader();
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("GAME LEAVE ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    UnityEngine.SceneManagement.SceneManager.LoadScene(2);
                }
                break;
            // History and report replies both use the list-length test here, unlike the roulette
            // blocks.
            case "SINGLE_CHANCE_GAME_HISTORY":
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("TICKET CLAIM ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    if (data.GetField("game_lists").Count > 0)
                        Spintowin_GameInfo.Inst.GAME_HISTORY_DATA_SET(data);
                    else
                        PreeLoader.Inst.Stop_Loader();
                }
                break;
            case "SINGLE_CHANCE_REPORT":
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("TICKET CLAIM ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    if (data.GetField("game_lists").Count > 0)
                        Spintowin_GameInfo.Inst.GAME_REPORT_DATA_SET(data);
                    else
                        PreeLoader.Inst.Stop_Loader();
                }
                break;
            // Claim success clears BetPlaced and Take, reloads history and applies
            // Spintowin_History before resetting the texts.
            case "SINGLE_CHANCE_CLAIM":
                PreeLoader.Inst.Stop_Loader();
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("TICKET CLAIM ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    Spintowin_Manager.Inst.BetPlaced = false;
                    Spintowin_Manager.Inst.Take = false;
                    Spintowin_GameInfo.Inst.CLICK_GAME_HISTORY();
                    Spintowin_History.Inst.SET_HISTO(data);
                    string cardnos = data.GetField("last_win_cards")[9].ToString().Trim(Casino_Config.Inst.trim_char_arry).Split('|')[0];
                    Spintowin_Manager.Inst.TxtWinChips.text = "WIN : ₹ 0";
                    Spintowin_Manager.Inst.TxtPlayChips.text = "0";
                }
                break;
            // All-claim success clears Take before reloading history, as the Lucky16, FunTarget
            // and Sorat blocks also do.
            case "SINGLE_CHANCE_ALL_CLAIM":
                PreeLoader.Inst.Stop_Loader();
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("TICKET ALL CLAIM ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    Spintowin_Manager.Inst.Take = false;
                    Spintowin_GameInfo.Inst.CLICK_GAME_HISTORY();
                }
                break;
                #endregion

                #region FunTarget
            // FunTarget block, with SINGLE_CHANCE_3D events driving Fun_Manager, Fun_GameInfo and
            // Fun_History.
            case "SINGLE_CHANCE_3D_GAME_INFO":
                GS.Inst.LastScene_name = "FunTarget";
                Fun_Manager.Inst.JOIN_OLD_GAME(data);
                break;
            case "SINGLE_CHANCE_3D_INIT_GAME":
                Fun_Manager.Inst.START_NEW_ROUND(data);
                break;
            case "SINGLE_CHANCE_3D_GAME_TIMER_START":
                Fun_Manager.Inst.TxtAdminText.text = "Timer Strarted";
                Fun_Manager.Inst.START_MAIN_TIMER(data);
                break;
            case "SINGLE_CHANCE_3D_PLACE_BET":
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("PLACE BET ERROR",
                                        e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    Fun_Manager.Inst.TxtAdminText.text = "Bet successfully placed";
                }
                break;
            case "SINGLE_CHANCE_3D_REPEAT_BET":
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("REPEAT BET ERROR",
                                        e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                break;

            case "SINGLE_CHANCE_3D_START_SPIN":
                Fun_Manager.Inst.START_SPIN(data);
                break;

            case "SINGLE_CHANCE_3D_WINNER_DECLARE":
                Fun_Manager.Inst.WINNING_SCREEN(data);
                break;

            case "SINGLE_CHANCE_3D_WIN":
                Fun_Manager.Inst.CONGO_WINNING(data);
                break;
            // Matched with no effect.
            case "SINGLE_CHANCE_3D_LOSS":
                break;
            case "SINGLE_CHANCE_3D_CANCEL_BET":
                PreeLoader.Inst.Stop_Loader();
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("GAME CANCEL ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    Fun_GameInfo.Inst.CLICK_GAME_HISTORY();
                }
                break;
            case "SINGLE_CHANCE_3D_CLOSE_GAME":
                PreeLoader.Inst.Stop_Loader();
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("GAME LEAVE ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    UnityEngine.SceneManagement.SceneManager.LoadScene(2);
                }
                break;
            case "SINGLE_CHANCE_3D_GAME_HISTORY":
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("TICKET CLAIM ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    if (data.GetField("game_lists").Count > 0)
                        Fun_GameInfo.Inst.GAME_HISTORY_DATA_SET(data);
                    else
                        PreeLoader.Inst.Stop_Loader();
                }
                break;
            case "SINGLE_CHANCE_3D_REPORT":
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("TICKET CLAIM ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    if (data.GetField("game_lists").Count > 0)
                        Fun_GameInfo.Inst.GAME_REPORT_DATA_SET(data);
                    else
                        PreeLoader.Inst.Stop_Loader();
                }
                break;
            // Claim success resets the win text to a bare "0", unlike the SpinToWin block.
            case "SINGLE_CHANCE_3D_CLAIM":
                PreeLoader.Inst.Stop_Loader();
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("TICKET CLAIM ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    Fun_Manager.Inst.BetPlaced = false;
                    Fun_Manager.Inst.Take = false;
                    Fun_GameInfo.Inst.CLICK_GAME_HISTORY();
                    Fun_History.Inst.SET_HISTO(data);
                    string cardnos = data.GetField("last_win_cards")[9].ToString().Trim(Casino_Config.Inst.trim_char_arry).Split('|')[0];
                    Fun_Manager.Inst.TxtWinChips.text = "0";
                    Fun_Manager.Inst.TxtPlayChips.text = "0";
                }
                break;
            // All-claim success clears Take, then reloads history.
            case "SINGLE_CHANCE_3D_ALL_CLAIM":
                PreeLoader.Inst.Stop_Loader();
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("TICKET ALL CLAIM ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    Fun_Manager.Inst.Take = false;
                    Fun_GameInfo.Inst.CLICK_GAME_HISTORY();
                }
                break;
                #endregion

                #region UndeBahar
            // UndeBahar block, with ANDAR_BAHAR events driving UB_Manager, UB_GameInfo and
            // UB_History.
            case "ANDAR_BAHAR_GAME_INFO":
                GS.Inst.LastScene_name = "UndeBahar";
                UB_Manager.Inst.JOIN_OLD_GAME(data);
                break;
            case "ANDAR_BAHAR_INIT_GAME":
                UB_Manager.Inst.START_NEW_ROUND(data);
                break;
            case "ANDAR_BAHAR_GAME_TIMER_START":
                UB_Manager.Inst.TxtAdminText.text = "Timer Strarted";
                UB_Manager.Inst.START_MAIN_TIMER(data);
                break;
            case "ANDAR_BAHAR_PLACE_BET":
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("PLACE BET ERROR",
                                        e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    UB_Manager.Inst.TxtAdminText.text = "Bet successfully placed";
                }
                break;
            case "ANDAR_BAHAR_REPEAT_BET":
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("REPEAT BET ERROR",
                                        e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                break;

            case "ANDAR_BAHAR_START_SPIN":
                UB_Manager.Inst.START_SPIN(data);
                break;

            // The winning screen is shown only while Take is false; with Take true the event is
            // dropped. The loss case below is what sets Take back to false here.
            case "ANDAR_BAHAR_WINNER_DECLARE":
                if (UB_Manager.Inst.Take == false)
                {
                    UB_Manager.Inst.WINNING_SCREEN(data);
                }
                break;

            case "ANDAR_BAHAR_WIN":
                UB_Manager.Inst.CONGO_WINNING(data);
                break;
            case "ANDAR_BAHAR_LOSS":
                UB_Manager.Inst.Take = false;
                break;
            case "ANDAR_BAHAR_CANCEL_BET":
                PreeLoader.Inst.Stop_Loader();
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("GAME CANCEL ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    UB_GameInfo.Inst.CLICK_GAME_HISTORY();
                }
                break;
            case "ANDAR_BAHAR_CLOSE_GAME":
                PreeLoader.Inst.Stop_Loader();
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("GAME LEAVE ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    UnityEngine.SceneManagement.SceneManager.LoadScene(2);
                }
                break;
            case "ANDAR_BAHAR_GAME_HISTORY":
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("TICKET CLAIM ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    // Panel-scale gate on UB_GameInfo.
                    if (UB_GameInfo.Inst.transform.localScale.x > 0)
                    {
                        UB_GameInfo.Inst.GAME_HISTORY_DATA_SET(data);
                    }
                    else
                    {
                        PreeLoader.Inst.Stop_Loader();
                    }
                }
                break;
            // Report reply keeps the list-length test.
            case "ANDAR_BAHAR__REPORT":
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("TICKET CLAIM ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    if (data.GetField("game_lists").Count > 0)
                        UB_GameInfo.Inst.GAME_REPORT_DATA_SET(data);
                    else
                        PreeLoader.Inst.Stop_Loader();
                }
                break;
            // Claim success clears BetPlaced and Take, reloads history and applies UB_History,
            // then resets the texts and shows the chosen card in the centre image.
            case "ANDAR_BAHAR_CLAIM":
                PreeLoader.Inst.Stop_Loader();
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("TICKET CLAIM ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    UB_Manager.Inst.BetPlaced = false;
                    UB_Manager.Inst.Take = false;
                    UB_GameInfo.Inst.CLICK_GAME_HISTORY();
                    UB_History.Inst.SET_HISTO(data);
                    // This block reads the fifth last_win_cards entry (index 4) instead of the
                    // tenth, cut at the first '|'.
                    string cardnos = data.GetField("last_win_cards")[4].ToString().Trim(Casino_Config.Inst.trim_char_arry).Split('|')[0];
                    // The win text here is TxtTotalWin rather than a TxtWinChips field.
                    UB_Manager.Inst.TxtTotalWin.text = "WIN : ₹ 0";
                    UB_Manager.Inst.TxtPlayChips.text = "0";
                    // Loaded by path from a Resources folder: an entry "AB|CD" gives the path
                    // "UnderBahar/CenterCardAnimation/AB". Resources.Load returns null when no
                    // asset matches, which leaves the image without a sprite.
                    UB_Manager.Inst.Center_WinCardImage.sprite = Resources.Load<Sprite>("UnderBahar/CenterCardAnimation/" + cardnos);
                }
                break;
            case "ANDAR_BAHAR_ALL_CLAIM":
                PreeLoader.Inst.Stop_Loader();
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("TICKET ALL CLAIM ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    // All-claim success only reloads the history list.
                    UB_GameInfo.Inst.CLICK_GAME_HISTORY();
                }
                break;
                #endregion

                #region Sorat
            // Sorat block, with LUCKY_SORAT events driving Sorat_Manager, Sorat_GameInfo and
            // Sorat_History.
            case "LUCKY_SORAT_GAME_INFO":
                GS.Inst.LastScene_name = "Sorat";
                Sorat_Manager.Inst.JOIN_OLD_GAME(data);
                break;
            case "LUCKY_SORAT_INIT_GAME":
                Sorat_Manager.Inst.START_NEW_ROUND(data);
                break;
            case "LUCKY_SORAT_GAME_TIMER_START":
                Sorat_Manager.Inst.TxtAdminText.text = "Timer Strarted";
                Sorat_Manager.Inst.START_MAIN_TIMER(data);
                break;
            case "LUCKY_SORAT_PLACE_BET":
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("PLACE BET ERROR",
                                        e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    Sorat_Manager.Inst.TxtAdminText.text = "Bet successfully placed";
                }
                break;
            case "LUCKY_SORAT_REPEAT_BET":
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("REPEAT BET ERROR",
                                        e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                break;

            case "LUCKY_SORAT_START_SPIN":
                Sorat_Manager.Inst.START_SPIN(data);
                break;

            case "LUCKY_SORAT_WINNER_DECLARE":
                Sorat_Manager.Inst.WINNING_SCREEN(data);
                break;

            case "LUCKY_SORAT_WIN":
                Sorat_Manager.Inst.CONGO_WINNING(data);
                break;
            // Matched with no effect.
            case "LUCKY_SORAT_LOSS":
                break;
            case "LUCKY_SORAT_CANCEL_BET":
                PreeLoader.Inst.Stop_Loader();
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("GAME CANCEL ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    Sorat_GameInfo.Inst.CLICK_GAME_HISTORY();
                }
                break;
            case "LUCKY_SORAT_CLOSE_GAME":
                PreeLoader.Inst.Stop_Loader();
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("GAME LEAVE ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    UnityEngine.SceneManagement.SceneManager.LoadScene(2);
                }
                break;
            // History and report replies use the list-length test.
            case "LUCKY_SORAT_GAME_HISTORY":
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("TICKET CLAIM ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    if (data.GetField("game_lists").Count > 0)
                        Sorat_GameInfo.Inst.GAME_HISTORY_DATA_SET(data);
                    else
                        PreeLoader.Inst.Stop_Loader();
                }
                break;
            case "LUCKY_SORAT_REPORT":
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("TICKET CLAIM ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    if (data.GetField("game_lists").Count > 0)
                        Sorat_GameInfo.Inst.GAME_REPORT_DATA_SET(data);
                    else
                        PreeLoader.Inst.Stop_Loader();
                }
                break;
            // Claim success clears BetPlaced and Take, reloads history, applies Sorat_History and
            // resets the texts.
            case "LUCKY_SORAT_CLAIM":
                PreeLoader.Inst.Stop_Loader();
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("TICKET CLAIM ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    Sorat_Manager.Inst.BetPlaced = false;
                    Sorat_Manager.Inst.Take = false;
                    Sorat_GameInfo.Inst.CLICK_GAME_HISTORY();
                    Sorat_History.Inst.SET_HISTO(data);
                    string cardnos = data.GetField("last_win_cards")[9].ToString().Trim(Casino_Config.Inst.trim_char_arry).Split('|')[0];
                    // Reset in the "WIN : ₹0" form, with no space before the digit, unlike the
                    // other blocks that use the rupee form.
                    Sorat_Manager.Inst.TxtWinChips.text = "WIN : ₹0";
                    Sorat_Manager.Inst.TxtPlayChips.text = "0";
                }
                break;
            // All-claim success clears Take, then reloads history.
            case "LUCKY_SORAT_ALL_CLAIM":
                PreeLoader.Inst.Stop_Loader();
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("TICKET ALL CLAIM ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    Sorat_Manager.Inst.Take = false;
                    Sorat_GameInfo.Inst.CLICK_GAME_HISTORY();
                }
                break;
                #endregion

                #region Roulate_Mini_Green
            // Green mini-wheel block with ROULETTE_ZERO_3D_GREEN events. Each case calls the same
            // Roullate_Mini objects as the ROULETTE_ZERO_3D block; only the recorded scene name,
            // Roulate_Mini_Green, differs, so a green event arriving while Roulate_Mini is loaded
            // still reaches that manager.
            case "ROULETTE_ZERO_3D_GREEN_GAME_INFO":
                GS.Inst.LastScene_name = "Roulate_Mini_Green";
                Roullate_Mini_Manager.Inst.JOIN_OLD_GAME(data);
                break;
            case "ROULETTE_ZERO_3D_GREEN_INIT_GAME":
                Roullate_Mini_Manager.Inst.START_NEW_ROUND(data);
                break;
            case "ROULETTE_ZERO_3D_GREEN_GAME_TIMER_START":
                Roullate_Mini_Manager.Inst.TxtAdminText.text = "Timer Strarted";
                Roullate_Mini_Manager.Inst.START_MAIN_TIMER(data);
                break;
            case "ROULETTE_ZERO_3D_GREEN_PLACE_BET":
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("PLACE BET ERROR",
                                        e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    Roullate_Mini_Manager.Inst.TxtAdminText.text = "Bet successfully placed";
                }
                break;
            case "ROULETTE_ZERO_3D_GREEN_REPEAT_BET":
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("REPEAT BET ERROR",
                                        e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                break;

            case "ROULETTE_ZERO_3D_GREEN_START_SPIN":
                Roullate_Mini_Manager.Inst.START_SPIN(data);
                break;

            case "ROULETTE_ZERO_3D_GREEN_WINNER_DECLARE":
                Roullate_Mini_Manager.Inst.WINNING_SCREEN(data);
                break;

            case "ROULETTE_ZERO_3D_GREEN_WIN":
                Roullate_Mini_Manager.Inst.CONGO_WINNING(data);
                break;
            // Loss clears Take on the shared mini-wheel manager, which the other mini-wheel
            // block's events also read and write.
            case "ROULETTE_ZERO_3D_GREEN_LOSS":
                Roullate_Mini_Manager.Inst.Take = false;
                break;
            case "ROULETTE_ZERO_3D_GREEN_CANCEL_BET":
                PreeLoader.Inst.Stop_Loader();
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("GAME CANCEL ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    Roullate_Mini_GameInfo_Manager.Inst.CLICK_GAME_HISTORY();
                }
                break;
            case "ROULETTE_ZERO_3D_GREEN_CLOSE_GAME":
                PreeLoader.Inst.Stop_Loader();
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("GAME LEAVE ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    UnityEngine.SceneManagement.SceneManager.LoadScene(2);
                }
                break;
            case "ROULETTE_ZERO_3D_GREEN_GAME_HISTORY":
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("TICKET CLAIM ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    // Same panel-scale gate as the other mini-wheel block.
                    if (Roullate_Mini_GameInfo_Manager.Inst.transform.localScale.x > 0)
                    {
                        Roullate_Mini_GameInfo_Manager.Inst.GAME_HISTORY_DATA_SET(data);
                    }
                    else
                    {
                        PreeLoader.Inst.Stop_Loader();
                    }
                }
                break;
            case "ROULETTE_ZERO_3D_GREEN_REPORT":
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("TICKET CLAIM ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    if (data.GetField("game_lists").Count > 0)
                        Roullate_Mini_GameInfo_Manager.Inst.GAME_REPORT_DATA_SET(data);
                    else
                        PreeLoader.Inst.Stop_Loader();
                }
                break;
            // Same steps as the ROULETTE_ZERO_3D claim: flags cleared, history reloaded, number
            // cut from index 9, stored, swapped into the result spinner, texts reset.
            case "ROULETTE_ZERO_3D_GREEN_CLAIM":
                PreeLoader.Inst.Stop_Loader();
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("TICKET CLAIM ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    Roullate_Mini_Manager.Inst.BetPlaced = false;
                    Roullate_Mini_Manager.Inst.Take = false;
                    Roullate_Mini_GameInfo_Manager.Inst.CLICK_GAME_HISTORY();
                    Roullate_Mini_10CardHiistory.Inst.SET_HISTO(data);
                    string cardnos = data.GetField("last_win_cards")[9].ToString().Trim(Casino_Config.Inst.trim_char_arry).Split('|')[0];
                    Roullate_Mini_Manager.Inst.Win_wheel_Number = cardnos;
                    Roullate_Mini_ResultSpinner.Inst.ResultBallSwap(cardnos);
                    Roullate_Mini_Manager.Inst.TxtWinChips.text = "WIN : ₹ 0";
                    Roullate_Mini_Manager.Inst.TxtPlayChips.text = "0";
                }
                break;
            // All-claim success only reloads the history list, leaving Take and the texts as they
            // are.
            case "ROULETTE_ZERO_3D_GREEN_ALL_CLAIM":
                PreeLoader.Inst.Stop_Loader();
                if (bool.Parse(e.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    CommenMSG.Inst.MSG("TICKET ALL CLAIM ERROR", e.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                }
                else
                {
                    Roullate_Mini_GameInfo_Manager.Inst.CLICK_GAME_HISTORY();
                }
                break;
                #endregion

        }



    }

}
