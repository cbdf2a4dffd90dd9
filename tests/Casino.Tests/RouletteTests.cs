/*
 * Drives each of the three roulette screens through the shared round steps, passing per theory row
 * its Home button, scene name, event prefix and the Text that shows the result. Every test builds
 * its own Harness, which starts the server and boots the player; the using block disposes it,
 * resetting the engine and stopping the server before the next test. The last test drives the 00
 * screen by hand so that it joins while the wheel is spinning.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Harness;
using static RoundGameSteps;

/// <summary>
/// Roulette 00, Roulette 0 and European roulette, each from Home as the player opens it. Rounds are
/// short (bet 8 s); results are forced and the bets come from another terminal of the same account.
/// </summary>
public class RouletteTests
{
    /// <summary>
    /// The Roulette 00 screen shows its result in TxtSpin_Result; the other two use TxtWinResult.
    /// </summary>
    [Theory]
    [InlineData("BtnRoullate00", "Roulate_00", "ROULETTE", "TxtSpin_Result")]
    [InlineData("BtnRoullate0", "Roulate_0", "ROULETTE_ZERO", "TxtWinResult")]
    [InlineData("BtnEuropianRoullate", "European_Roullate", "ROULETTE_EUROPEAN", "TxtWinResult")]
    public void OpenFromHomeShowsTheJoin(string button, string scene, string prefix, string resultText)
    {
        using (Harness h = new Harness(bet: 8))
        {
            JoinFromHome(h, button, scene, prefix, resultText);
        }
    }

    /// <summary>
    /// The bet goes on the forced result itself, so each round wins: 00 and 0 for the zero screens,
    /// 17 for European.
    /// </summary>
    [Theory]
    [InlineData("BtnRoullate00", "Roulate_00", "ROULETTE", "TxtSpin_Result", "00")]
    [InlineData("BtnRoullate0", "Roulate_0", "ROULETTE_ZERO", "TxtWinResult", "0")]
    [InlineData("BtnEuropianRoullate", "European_Roullate", "ROULETTE_EUROPEAN", "TxtWinResult", "17")]
    public void FollowARound(string button, string scene, string prefix, string resultText, string result)
    {
        using (Harness h = new Harness(bet: 8))
        {
            // A straight number pays 36 times the 10 on it.
            FollowRound(h, button, scene, prefix, resultText, result, "360");
        }
    }

    [Theory]
    [InlineData("BtnRoullate00", "Roulate_00", "ROULETTE")]
    [InlineData("BtnRoullate0", "Roulate_0", "ROULETTE_ZERO")]
    [InlineData("BtnEuropianRoullate", "European_Roullate", "ROULETTE_EUROPEAN")]
    public void InfoPanelShowsHistoryAndReport(string button, string scene, string prefix)
    {
        using (Harness h = new Harness(bet: 8))
        {
            // The ticket is 10 on number 7.
            InfoPanel(h, button, scene, prefix, "7");
        }
    }

    /// <summary>
    /// key blocks this game and must send the player Home; otherKey blocks another game and must
    /// leave the screen open.
    /// </summary>
    [Theory]
    [InlineData("BtnRoullate00", "Roulate_00", "ROULETTE", "roulette", "roulette_zero")]
    [InlineData("BtnRoullate0", "Roulate_0", "ROULETTE_ZERO", "roulette_zero", "roulette")]
    [InlineData("BtnEuropianRoullate", "European_Roullate", "ROULETTE_EUROPEAN", "roulette_european", "roulette_zero")]
    public void CloseBlockAndWallet(string button, string scene, string prefix, string key, string otherKey)
    {
        using (Harness h = new Harness(bet: 8))
        {
            CloseAndBlock(h, button, scene, prefix, key, otherKey, "7");
        }
    }

    /// <summary>
    /// Joined during the spin, the 00 screen has missed START_SPIN: the number the declare shows comes
    /// from the join's win_card. 00 shows green, as 0 does.
    /// </summary>
    [Fact]
    public void Roulette00JoinedDuringTheSpinShowsTheDrawnDoubleZeroInGreen()
    {
        using (Harness h = new Harness(bet: 8))
        {
            h.Login();
            Open(h, "BtnRoullate00", "Roulate_00", "ROULETTE");
            Betting(h);
            // Forced while betting is open, so the spin this test leaves during draws 00.
            h.Server.Command("result ROULETTE 00");
            // Closing right after START_SPIN puts the second join inside the spin.
            Next(h, "ROULETTE_START_SPIN");
            h.Do("click BTN_Close");
            h.Until(() => h.Scene == "Home", 5, "Home");
            Open(h, "BtnRoullate00", "Roulate_00", "ROULETTE");
            // With no index, Data reads the last join, which is the second one.
            JSONObject join = h.Data("ROULETTE_GAME_INFO");
            Assert.Equal("start_spin", Field(join, "game_state"));
            Assert.Equal("00", Field(join, "win_card"));

            Next(h, "ROULETTE_WINNER_DECLARE", 5);
            Assert.Equal("00", h.Text("TxtSpin_Result"));
            // Text colour is compared exactly against Color.green.
            Assert.Equal(Color.green, Engine.FindAny("TxtSpin_Result").GetComponent<Text>().color);
            Assert.Equal(Color.green, Engine.FindAny("TxtHistory9").GetComponent<Text>().color);
            Assert.Equal(0, Engine.Errors);
        }
    }
}
