/*
 * Only builds JSONObjects and returns them; nothing here sends, so a request goes out only when it
 * is handed to SocketHandler.SendData. Per-game requests are named by a prefix plus an action. The
 * public wrappers fix the prefix for each game, and it is not always the one their names suggest.
 * The user id is read from GS.Inst at the moment each request is built.
 */
using UnityEngine;

/// <summary>
/// Builds every request the client sends: {"en": NAME, "_id": user id, "data": {...}}, the shape
/// Lucky16_Manager.BET_SEND builds for its bet. Kept across scenes with the socket.
/// </summary>
public class SocketEventManager : MonoBehaviour
{
    /// <summary>
    /// Points at the last instance to wake; other scripts reach the builders through it.
    /// </summary>
    public static SocketEventManager Inst;

    private void Awake()
    {
        Inst = this;
    }

    /// <summary>
    /// If GS.Inst is null when this runs, the access throws, so requests can only be built once GS
    /// exists.
    /// </summary>
    JSONObject REQUEST(string en, JSONObject data)
    {
        JSONObject obj = new JSONObject();
        obj.AddField("en", en);
        obj.AddField("_id", GS.Inst._userData.Id);
        obj.AddField("data", data);
        return obj;
    }

    JSONObject REQUEST(string en)
    {
        // Requests without fields still send data as an empty object, parsed from "{}".
        return REQUEST(en, new JSONObject("{}"));
    }

    JSONObject REQUEST(string en, string key, string value)
    {
        JSONObject data = new JSONObject();
        data.AddField(key, value);
        return REQUEST(en, data);
    }

    JSONObject REQUEST(string en, string key, bool value)
    {
        // The bool overload keeps flags such as is_bet and AC as JSON booleans rather than
        // strings.
        JSONObject data = new JSONObject();
        data.AddField(key, value);
        return REQUEST(en, data);
    }

    //*************************************LOGIN / HOME**************************************
    public JSONObject AppLunchDetails(string user_name, string password)
    {
        JSONObject data = new JSONObject();
        // This is the only request here with two data fields; both go out as given, with no check
        // for empty values.
        data.AddField("user_name", user_name);
        data.AddField("password", password);
        return REQUEST("AppLunchDetails", data);
    }
    /// <summary>
    /// These account-wide requests carry no game prefix.
    /// </summary>
    public JSONObject GAME_STOP() { return REQUEST("GAME_STOP"); }
    public JSONObject ResetPassword(string password) { return REQUEST("ResetPassword", "password", password); }
    /// <summary>
    /// This GAME_HISTORY takes no prefix; the overload that takes P asks for one game's history
    /// instead.
    /// </summary>
    public JSONObject GAME_HISTORY() { return REQUEST("GAME_HISTORY"); }
    public JSONObject SET_WITHDRAW_ENABLE() { return REQUEST("SET_WITHDRAW_ENABLE"); }

    //*************************************WITHDRAW**************************************
    public JSONObject WITHDRAW_DETAILS() { return REQUEST("WITHDRAW_DETAILS"); }
    /// <summary>
    /// The amount goes out as a string, not a number.
    /// </summary>
    public JSONObject PLACE_WITHDRAW_REQUEST(string amount) { return REQUEST("PLACE_WITHDRAW_REQUEST", "amount", amount); }
    public JSONObject CANCEL_WITHDRAW_REQUEST(string request_id) { return REQUEST("CANCEL_WITHDRAW_REQUEST", "request_id", request_id); }
    public JSONObject TRANSACTIONS() { return REQUEST("TRANSACTIONS"); }

    //*************************************GAMES**************************************
    // P is the event prefix of a game. GAME_INFO asks for the join snapshot, AUTO_ON_OFF sets
    // auto-claim, CLAIM takes the standing win, CLAIM_TICKET claims one ticket (answered as
    // P_CLAIM), CANCEL_BET drops the standing bet, or one ticket when a ticket id is given.
    public JSONObject GAME_INFO(string P, bool is_bet) { return REQUEST(P + "_GAME_INFO", "is_bet", is_bet); }
    /// <summary>
    /// The flag is sent under the upper-case key AC. For example, AUTO_ON_OFF("TRIPLE", true) gives
    /// {"en":"TRIPLE_AUTO_ON_OFF","_id":…,"data":{"AC":true}}.
    /// </summary>
    public JSONObject AUTO_ON_OFF(string P, bool ac) { return REQUEST(P + "_AUTO_ON_OFF", "AC", ac); }
    public JSONObject CLAIM(string P) { return REQUEST(P + "_CLAIM"); }
    public JSONObject CLOSE_GAME(string P) { return REQUEST(P + "_CLOSE_GAME"); }
    public JSONObject CLAIM_TICKET(string P, string ticket_id) { return REQUEST(P + "_CLAIM_TICKET", "ticket_id", ticket_id); }
    public JSONObject CANCEL_BET(string P) { return REQUEST(P + "_CANCEL_BET"); }
    public JSONObject CANCEL_TICKET(string P, string ticket_id) { return REQUEST(P + "_CANCEL_BET", "ticket_id", ticket_id); }
    public JSONObject GAME_HISTORY(string P) { return REQUEST(P + "_GAME_HISTORY"); }
    public JSONObject REPORT(string P) { return REQUEST(P + "_REPORT"); }
    public JSONObject ALL_CLAIM(string P) { return REQUEST(P + "_ALL_CLAIM"); }

    /// <summary>
    /// Lucky16 uses two prefixes. GAME_INFO and CLOSE_GAME go out as LUCKY_CARD_*, while
    /// AUTO_ON_OFF, CLAIM and CLAIM_TICKET go out as LUCKY_CARD_16_*; for example, a ticket claim
    /// becomes LUCKY_CARD_16_CLAIM_TICKET.
    /// </summary>
    public JSONObject LUCKY_CARD_GAME_INFO(bool is_bet) { return GAME_INFO("LUCKY_CARD", is_bet); }
    public JSONObject LUCKY_CARD_16_AUTO_ON_OFF(bool ac) { return AUTO_ON_OFF("LUCKY_CARD_16", ac); }
    public JSONObject LUCKY_CARD_16_CLAIM() { return CLAIM("LUCKY_CARD_16"); }
    public JSONObject LUCKY_CARD_CLOSE_GAME() { return CLOSE_GAME("LUCKY_CARD"); }
    public JSONObject LUCKY_CARD_CLAIM_TICKET(string ticket_id) { return CLAIM_TICKET("LUCKY_CARD_16", ticket_id); }

    /// <summary>
    /// TRIPLE uses one prefix for all five of its requests.
    /// </summary>
    public JSONObject TRIPLE_GAME_INFO(bool is_bet) { return GAME_INFO("TRIPLE", is_bet); }
    public JSONObject TRIPLE_AUTO_ON_OFF(bool ac) { return AUTO_ON_OFF("TRIPLE", ac); }
    public JSONObject TRIPLE_CLAIM() { return CLAIM("TRIPLE"); }
    public JSONObject TRIPLE_CLOSE_GAME() { return CLOSE_GAME("TRIPLE"); }
    public JSONObject TRIPLE_CLAIM_TICKET(string ticket_id) { return CLAIM_TICKET("TRIPLE", ticket_id); }

    /// <summary>
    /// The mini-roulette wrappers send the ROULETTE_ZERO_3D prefix, and the _GREEN ones send
    /// ROULETTE_ZERO_3D_GREEN; neither prefix appears in the method names.
    /// </summary>
    public JSONObject ROULETTE_MINI_GAME_INFO(bool is_bet) { return GAME_INFO("ROULETTE_ZERO_3D", is_bet); }
    public JSONObject ROULETTE_MINI_AUTO_ON_OFF(bool ac) { return AUTO_ON_OFF("ROULETTE_ZERO_3D", ac); }
    public JSONObject ROULETTE_MINI_CLAIM() { return CLAIM("ROULETTE_ZERO_3D"); }
    public JSONObject ROULETTE_MINI_CLOSE_GAME() { return CLOSE_GAME("ROULETTE_ZERO_3D"); }
    public JSONObject ROULETTE_MINI_GAME_INFO_GREEN(bool is_bet) { return GAME_INFO("ROULETTE_ZERO_3D_GREEN", is_bet); }
    public JSONObject ROULETTE_MINI_AUTO_ON_OFF_GREEN(bool ac) { return AUTO_ON_OFF("ROULETTE_ZERO_3D_GREEN", ac); }
    public JSONObject ROULETTE_MINI_CLAIM_GREEN() { return CLAIM("ROULETTE_ZERO_3D_GREEN"); }
    public JSONObject ROULETTE_MINI_CLOSE_GAME_GREEN() { return CLOSE_GAME("ROULETTE_ZERO_3D_GREEN"); }

    /// <summary>
    /// The LUCKY_SORAT and SINGLE_CHANCE groups use their own names as prefixes.
    /// </summary>
    public JSONObject LUCKY_SORAT_GAME_INFO(bool is_bet) { return GAME_INFO("LUCKY_SORAT", is_bet); }
    public JSONObject LUCKY_SORAT_AUTO_ON_OFF(bool ac) { return AUTO_ON_OFF("LUCKY_SORAT", ac); }
    public JSONObject LUCKY_SORAT_CLAIM() { return CLAIM("LUCKY_SORAT"); }
    public JSONObject LUCKY_SORAT_CLOSE_GAME() { return CLOSE_GAME("LUCKY_SORAT"); }

    public JSONObject SINGLE_CHANCE_GAME_INFO(bool is_bet) { return GAME_INFO("SINGLE_CHANCE", is_bet); }
    public JSONObject SINGLE_CHANCE_AUTO_ON_OFF(bool ac) { return AUTO_ON_OFF("SINGLE_CHANCE", ac); }
    public JSONObject SINGLE_CHANCE_CLAIM() { return CLAIM("SINGLE_CHANCE"); }
    public JSONObject SINGLE_CHANCE_CLOSE_GAME() { return CLOSE_GAME("SINGLE_CHANCE"); }

    /// <summary>
    /// The FUN wrappers send SINGLE_CHANCE_3D, so FUN_CLAIM() becomes SINGLE_CHANCE_3D_CLAIM, a
    /// separate event from SINGLE_CHANCE_CLAIM above.
    /// </summary>
    public JSONObject FUN_GAME_INFO(bool is_bet) { return GAME_INFO("SINGLE_CHANCE_3D", is_bet); }
    public JSONObject FUN_AUTO_ON_OFF(bool ac) { return AUTO_ON_OFF("SINGLE_CHANCE_3D", ac); }
    /// <summary>
    /// Sends no ticket_id, which makes it the standing-bet form of P_CANCEL_BET.
    /// </summary>
    public JSONObject FUN_CANCEL_BET_BUTTON() { return CANCEL_BET("SINGLE_CHANCE_3D"); }
    public JSONObject FUN_CLAIM() { return CLAIM("SINGLE_CHANCE_3D"); }
    public JSONObject FUN_CLOSE_GAME() { return CLOSE_GAME("SINGLE_CHANCE_3D"); }

    /// <summary>
    /// Andar Bahar's requests all use the ANDAR_BAHAR prefix.
    /// </summary>
    public JSONObject ANDAR_BAHAR_GAME_INFO(bool is_bet) { return GAME_INFO("ANDAR_BAHAR", is_bet); }
    public JSONObject ANDAR_BAHAR_CANCEL_BET_BUTTON() { return CANCEL_BET("ANDAR_BAHAR"); }
    public JSONObject ANDAR_BAHAR_CLAIM() { return CLAIM("ANDAR_BAHAR"); }
    public JSONObject ANDAR_BAHAR_CLOSE_GAME() { return CLOSE_GAME("ANDAR_BAHAR"); }
}
