/*
 * End-to-end tests cover the withdraw panel: after logging in, each test opens it, places or
 * cancels requests through typed commands, and checks the balance labels, the request rows and the
 * server's messages. Rows turns the list into "id amount status" strings, so one assertion can
 * compare a whole row. The local Do wraps every action that answers with a TRANSACTIONS list and
 * blocks until a new list has arrived, so the rows read afterwards are never the ones from before
 * the action. Each login starts from a balance of 5000 with no requests.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WithdrawTests
{
    /// <summary>The rows of the list, top first: "id amount status".</summary>
    static string[] Rows()
    {
        // GameObject.Find only returns active objects, so the panel has to be open when this runs.
        Transform content = GameObject.Find("TransectionContent").transform;
        // Children are read from index 0 upward, which puts the top row first, and a row's name is
        // its request id.
        return Enumerable.Range(0, content.childCount).Select(i => content.GetChild(i))
            .Select(r => r.name + " " + r.Find("Txt_Amount").GetComponent<UnityEngine.UI.Text>().text + " " + r.Find("Txt_Status").GetComponent<UnityEngine.UI.Text>().text)
            .ToArray();
    }

    /// <summary>Runs one action of the panel and waits for the list it gets back.</summary>
    static void Do(Harness h, string command)
    {
        // Counting the lists already received makes the wait hold out for a new reply rather than
        // accept an earlier one.
        int lists = h.Received("TRANSACTIONS").Length;
        h.Do(command);
        h.Until(() => h.Received("TRANSACTIONS").Length > lists, 5, "TRANSACTIONS after " + command);
        h.Wait(0.2);
    }

    [Fact]
    public void OpeningThePanelShowsBalanceDetailsAndThePlayersRequests()
    {
        using (Harness h = new Harness())
        {
            h.Login();
            Do(h, "click BtnOpenWithdraw");
            h.Wait(0.3);
            // An x scale of 1 means the panel is open, and 0 means it is closed.
            Assert.Equal(1f, GameObject.Find("WithdrawPanel").transform.localScale.x);
            Assert.Equal("Balance : ₹5000", h.Text("Txt_Withdraw_Balanch"));
            Assert.Equal("Withdrawable : ₹5000", h.Text("Txt_Withdrawable"));
            Assert.Equal("Pending : ₹0", h.Text("Txt_Pending"));
            Assert.Empty(Rows());

            h.Do("type Input_Amount 120");
            Do(h, "click BtnPlaceRequest");
            h.Do("click BtnCloseWithdraw");
            h.Wait(0.5);
            Assert.Equal(0f, GameObject.Find("WithdrawPanel").transform.localScale.x);

            // Opened again: the request once, not the old rows plus the new.
            Do(h, "click BtnOpenWithdraw");
            // Reopening clears the typed amount.
            Assert.Equal("", h.Text("Input_Amount"));
            // A single row means the reopened list replaced the old rows instead of adding to
            // them.
            Assert.Equal(new[] { "WD" }, Rows().Select(r => r.Substring(0, 2)).ToArray());
            Assert.EndsWith(" ₹120 pending", Rows()[0]);
            Assert.Equal("Pending : ₹120", h.Text("Txt_Pending"));
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void PlacingARequestConfirmsAndChangesListAndBalanceAnEmptyOrTooLargeAmountGetsTheServersError()
    {
        using (Harness h = new Harness())
        {
            h.Login();
            Do(h, "click BtnOpenWithdraw");
            h.Do("type Input_Amount 250");
            Do(h, "click BtnPlaceRequest");
            Assert.Equal("WITHDRAW REQUEST: Your request successfully Send...", h.Message());
            Assert.Single(Rows());
            Assert.EndsWith(" ₹250 pending", Rows()[0]);
            // 5000 − 250 = 4750 for both the balance and the withdrawable amount, with the 250 now
            // pending.
            Assert.Equal("Balance : ₹4750", h.Text("Txt_Withdraw_Balanch"));
            Assert.Equal("Withdrawable : ₹4750", h.Text("Txt_Withdrawable"));
            Assert.Equal("Pending : ₹250", h.Text("Txt_Pending"));

            h.Do("type Input_Amount ");
            Do(h, "click BtnPlaceRequest");
            Assert.Equal("REQUEST ERROR: Enter a positive amount.", h.Message());
            // 4751 is one more than the 4750 balance, so the request is refused and the list and
            // balance stay as they were.
            h.Do("type Input_Amount 4751");
            Do(h, "click BtnPlaceRequest");
            Assert.Equal("REQUEST ERROR: The amount is more than your balance.", h.Message());
            Assert.Single(Rows());
            Assert.Equal("Balance : ₹4750", h.Text("Txt_Withdraw_Balanch"));
            Assert.Equal(0, Engine.Errors);
        }
    }

    [Fact]
    public void CancellingAPendingRequestRefillsTheListWithoutItAndAStaleOneGetsTheServersMessage()
    {
        using (Harness h = new Harness())
        {
            h.Login();
            Do(h, "click BtnOpenWithdraw");
            h.Do("type Input_Amount 250");
            Do(h, "click BtnPlaceRequest");
            h.Do("type Input_Amount 100");
            Do(h, "click BtnPlaceRequest");
            string[] rows = Rows();
            Assert.Equal(2, rows.Length);
            // Newest rows come first, so the older 250 request is the second row and the 100
            // request is the first.
            Assert.EndsWith(" ₹250 pending", rows[1]);
            // The request id is the text before the first space.
            string first = rows[1].Split(' ')[0];

            // Clicked twice before the reply: the second finds it no longer pending.
            h.Do("click " + first);
            h.Do("click " + first);
            h.Until(() => h.Received("CANCEL_WITHDRAW_REQUEST").Length == 2, 5, "both cancel replies");
            // Four lists in total: one from opening, two from the placed requests and one from the
            // single cancel that went through.
            h.Until(() => h.Received("TRANSACTIONS").Length == 4, 5, "the list after the cancel");
            h.Wait(0.3);
            Assert.Equal("REQUEST ERROR: Only a pending request can be cancelled.", h.Message());
            Assert.Single(Rows());
            Assert.EndsWith(" ₹100 pending", Rows()[0]);
            // The 250 has come back, and 5000 − 100 = 4900 remains while the 100 request is
            // pending.
            Assert.Equal("Balance : ₹4900", h.Text("Txt_Withdraw_Balanch"));
            Assert.Equal("Pending : ₹100", h.Text("Txt_Pending"));

            Do(h, "click " + Rows()[0].Split(' ')[0]);
            Assert.Equal("REQUEST CANCEL: Your request canceled successfully...", h.Message());
            Assert.Empty(Rows());
            // With the last request cancelled, the full 5000 is back.
            Assert.Equal("Balance : ₹5000", h.Text("Txt_Withdraw_Balanch"));
            Assert.Equal(0, Engine.Errors);
        }
    }
}
