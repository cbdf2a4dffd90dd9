using Xunit;
using static Harness;
using static RoundGameSteps;

/// <summary>
/// Lucky 12 cards from Home as the player opens it. Rounds are short (bet 8 s); results are forced and
/// the bets come from another terminal of the same account.
/// </summary>
public class Lucky12Tests
{
    const string Button = "BtnLuckyCard_12", Scene = "12LuckyCards", Prefix = "LUCKY_CARD_12";

    [Fact]
    public void OpenFromHomeShowsTheJoin()
    {
        using (Harness h = new Harness(bet: 8))
        {
            JoinFromHome(h, Button, Scene, Prefix, "TxtWinResult");
        }
    }

    /// <summary>k-13 is the card K of type B; a card pays 11 times the 10 on it.</summary>
    [Fact]
    public void FollowARoundShowsTheSpunCard()
    {
        using (Harness h = new Harness(bet: 8))
        {
            FollowRound(h, Button, Scene, Prefix, "TxtWinResult", "k-13", "110");
            Assert.Equal("Cards/cardK", SpriteName("CenterWinCardName"));
            Assert.Equal("Cards/iconB", SpriteName("CenterWinType"));
        }
    }

    [Fact]
    public void InfoPanelShowsHistoryAndReport()
    {
        using (Harness h = new Harness(bet: 8))
        {
            InfoPanel(h, Button, Scene, Prefix, "l-11");
        }
    }

    [Fact]
    public void CloseBlockAndWallet()
    {
        using (Harness h = new Harness(bet: 8))
        {
            CloseAndBlock(h, Button, Scene, Prefix, "lucky_cards_12", "lucky_cards_16", "l-11");
        }
    }
}
