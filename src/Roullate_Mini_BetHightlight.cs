/*
 * A roulette table bet box that keeps its own stake in its text field and moves chips between the
 * manager's balance text and play-chips text. Left click places or raises a stake, right click
 * lowers or removes it, and the double, clear and repeat actions change it in bulk. All amounts
 * are parsed from and written back to UI text, so those texts are the only record of balance,
 * total stake and this box's stake. Pointer enter and exit show or hide the hover highlight and
 * notify the manager.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Timers;
using System;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class Roullate_Mini_BetHightlight : MonoBehaviour,IPointerEnterHandler,IPointerExitHandler
{
    /// <summary>
    /// Each instance sets this in Awake, so it points at whichever bet box woke last.
    /// </summary>
    public static Roullate_Mini_BetHightlight Inst;
    /// <summary>
    /// When true, OnPointerExit keeps the hover highlight on.
    /// </summary>
    public bool Selected;
    [SerializeField]
    string myButtonName;
    /// <summary>
    /// Images lit together when a box named "small" is hovered.
    /// </summary>
    [SerializeField]
    List<GameObject> HighLight_My_SmallList;
    /// <summary>
    /// Hidden (scale zero) means no stake is on this box, and shown (scale one) means a stake is on
    /// it; the click handlers branch on this.
    /// </summary>
    public GameObject BetBox;
    /// <summary>
    /// Empty text means no stake, and every int.Parse on it is guarded by that check.
    /// </summary>
    public Text Txt_MyBet;
    public string BoxType;
    /// <summary>
    /// Stored as text and parsed by the repeat methods; empty means there is nothing to repeat.
    /// </summary>
    public string My_Last_BetValue;
    void Awake()
    {
        Inst = this;
        Selected = false;
        My_Last_BetValue = "";
        // Relies on the hierarchy: the chip box is the first child and its label is that child's
        // first child.
        BetBox = this.transform.GetChild(0).gameObject;
        Txt_MyBet = BetBox.transform.GetChild(0).GetComponent<Text>();
        Txt_MyBet.text = "";
        BetBox.GetComponent<Image>().sprite = Resources.Load<Sprite>("Home/coinBG");
    }
    /// <summary>
    /// Places a new stake when the box is hidden, or adds to it when shown. Either way the player
    /// must have a positive balance of at least the selected chip. The twelve outside-bet names
    /// need a chip of 10 or more and allow up to 50000 on the box, and all other boxes need 2 or
    /// more and allow up to 5000.
    /// </summary>
    public void ON_CLICK_LEFT_MOUSE_BUTTON()
    {
        // A hidden box means this click opens a new stake rather than adding to one.
        if (BetBox.transform.localScale.x == 0)
        {
            if (float.Parse(Roullate_Mini_Manager.Inst.TxtTotalBalance.text) > 0 && float.Parse(Roullate_Mini_Manager.Inst.TxtTotalBalance.text) >= Roullate_Mini_Manager.Inst.Selected_Bet_Amount)
            {
                // These twelve names are the dozen, column, half, even/odd and colour boxes, and
                // the same list decides limits and highlighting throughout.
                if (myButtonName.Equals("_1st12") || myButtonName.Equals("_2st12") || myButtonName.Equals("_3st12") || myButtonName.Equals("_2to1_1") || myButtonName.Equals("_2to1_2") || myButtonName.Equals("_2to1_3")
                 || myButtonName.Equals("_1to18") || myButtonName.Equals("_19to36") || myButtonName.Equals("Even") || myButtonName.Equals("Odd") || myButtonName.Equals("Red_c") || myButtonName.Equals("Black_c"))
                {

                    // Example: with a balance of 100 and a chip of 10, the box shows 10, play
                    // chips rise by 10 and the balance becomes 90. With a chip of 5 the alert is
                    // shown and nothing changes.
                    if (Roullate_Mini_Manager.Inst.Selected_Bet_Amount >= 10)
                    {
                        // Clears win markers before the first stake of a new bet goes on.
                        Roullate_Mini_Manager.Inst.WinPoint_Clear();
                        BetBox.transform.localScale = Vector3.one;
                        SET_BET_BG();

                        Txt_MyBet.text = Roullate_Mini_Manager.Inst.Selected_Bet_Amount.ToString();
                        // The first stake after Play_Plus was reset restarts the play-chips total
                        // at zero instead of adding to the previous round's figure.
                        if (Roullate_Mini_Manager.Inst.Play_Plus == false)
                        {
                            Roullate_Mini_Manager.Inst.TxtPlayChips.text = "0";
                            Roullate_Mini_Manager.Inst.Play_Plus = true;
                        }
                        Roullate_Mini_Manager.Inst.TxtPlayChips.text = (int.Parse(Roullate_Mini_Manager.Inst.TxtPlayChips.text) + Roullate_Mini_Manager.Inst.Selected_Bet_Amount).ToString();

                        Roullate_Mini_Manager.Inst.TxtTotalBalance.text = (float.Parse(Roullate_Mini_Manager.Inst.TxtTotalBalance.text) - Roullate_Mini_Manager.Inst.Selected_Bet_Amount).ToString();
                    }
                    else
                    {
                        CommenMSG.Inst.MSG("ALERT", "Please select maximum amount 10.!");
                    }
                }
                else
                {

                    // A chip below 2 leaves the box untouched with no message.
                    if (Roullate_Mini_Manager.Inst.Selected_Bet_Amount >= 2)
                    {
                        Roullate_Mini_Manager.Inst.WinPoint_Clear();
                        BetBox.transform.localScale = Vector3.one;
                        SET_BET_BG();

                        Txt_MyBet.text = Roullate_Mini_Manager.Inst.Selected_Bet_Amount.ToString();
                        if (Roullate_Mini_Manager.Inst.Play_Plus == false)
                        {
                            Roullate_Mini_Manager.Inst.TxtPlayChips.text = "0";
                            Roullate_Mini_Manager.Inst.Play_Plus = true;
                        }
                        Roullate_Mini_Manager.Inst.TxtPlayChips.text = (int.Parse(Roullate_Mini_Manager.Inst.TxtPlayChips.text) + Roullate_Mini_Manager.Inst.Selected_Bet_Amount).ToString();

                        Roullate_Mini_Manager.Inst.TxtTotalBalance.text = (float.Parse(Roullate_Mini_Manager.Inst.TxtTotalBalance.text) - Roullate_Mini_Manager.Inst.Selected_Bet_Amount).ToString();
                    }
                }
            }
        }
        else
        {
            if (float.Parse(Roullate_Mini_Manager.Inst.TxtTotalBalance.text) > 0 && float.Parse(Roullate_Mini_Manager.Inst.TxtTotalBalance.text) >= Roullate_Mini_Manager.Inst.Selected_Bet_Amount)
            {
                if (myButtonName.Equals("_1st12") || myButtonName.Equals("_2st12") || myButtonName.Equals("_3st12") || myButtonName.Equals("_2to1_1") || myButtonName.Equals("_2to1_2") || myButtonName.Equals("_2to1_3")
                    || myButtonName.Equals("_1to18") || myButtonName.Equals("_19to36") || myButtonName.Equals("Even") || myButtonName.Equals("Odd") || myButtonName.Equals("Red_c") || myButtonName.Equals("Black_c"))
                {
                    // Example: a stake of 45000 plus a chip of 10000 gives 55000, which is over
                    // the limit, so the click is ignored silently.
                    if (int.Parse(Txt_MyBet.text) + Roullate_Mini_Manager.Inst.Selected_Bet_Amount <= 50000)
                    {
                        {
                            Txt_MyBet.text = (int.Parse(Txt_MyBet.text) + Roullate_Mini_Manager.Inst.Selected_Bet_Amount).ToString();
                            if (Roullate_Mini_Manager.Inst.Play_Plus == false)
                            {
                                Roullate_Mini_Manager.Inst.TxtPlayChips.text = "0";
                                Roullate_Mini_Manager.Inst.Play_Plus = true;
                            }
                            Roullate_Mini_Manager.Inst.TxtPlayChips.text = (int.Parse(Roullate_Mini_Manager.Inst.TxtPlayChips.text) + Roullate_Mini_Manager.Inst.Selected_Bet_Amount).ToString();

                            Roullate_Mini_Manager.Inst.TxtTotalBalance.text = (float.Parse(Roullate_Mini_Manager.Inst.TxtTotalBalance.text) - Roullate_Mini_Manager.Inst.Selected_Bet_Amount).ToString();
                        }
                    }
                }
                else
                {
                    // Inside bets cap the box at 5000. For example, 4900 plus a 100 chip is
                    // allowed, but a 500 chip is refused.
                    if (int.Parse(Txt_MyBet.text) + Roullate_Mini_Manager.Inst.Selected_Bet_Amount <= 5000)
                    {
                        Txt_MyBet.text = (int.Parse(Txt_MyBet.text) + Roullate_Mini_Manager.Inst.Selected_Bet_Amount).ToString();
                        if (Roullate_Mini_Manager.Inst.Play_Plus == false)
                        {
                            Roullate_Mini_Manager.Inst.TxtPlayChips.text = "0";
                            Roullate_Mini_Manager.Inst.Play_Plus = true;
                        }
                        Roullate_Mini_Manager.Inst.TxtPlayChips.text = (int.Parse(Roullate_Mini_Manager.Inst.TxtPlayChips.text) + Roullate_Mini_Manager.Inst.Selected_Bet_Amount).ToString();

                        Roullate_Mini_Manager.Inst.TxtTotalBalance.text = (float.Parse(Roullate_Mini_Manager.Inst.TxtTotalBalance.text) - Roullate_Mini_Manager.Inst.Selected_Bet_Amount).ToString();
                    }
                }
            }

        }
    }
    /// <summary>
    /// Removes this box's whole stake in one step, refunding it to the balance and taking it off
    /// the play-chips total. When the box holds no stake, it only hides and empties it.
    /// </summary>
    public void On_Click_Right_Mouse()
    {
        if (Txt_MyBet.text != "")
        {
            BetBox.transform.localScale = Vector3.zero;

            Roullate_Mini_Manager.Inst.TxtPlayChips.text = (int.Parse(Roullate_Mini_Manager.Inst.TxtPlayChips.text) - int.Parse(Txt_MyBet.text)).ToString();
            Roullate_Mini_Manager.Inst.TxtTotalBalance.text = (float.Parse(Roullate_Mini_Manager.Inst.TxtTotalBalance.text) + int.Parse(Txt_MyBet.text)).ToString();
            Txt_MyBet.text = "";
            // Set true here, so the next placement adds to the existing play-chips total instead
            // of resetting it.
            Roullate_Mini_Manager.Inst.Play_Plus = true;
        }
        else
        {
            BetBox.transform.localScale = Vector3.zero;
            Txt_MyBet.text = "";
            Roullate_Mini_Manager.Inst.Play_Plus = true;
        }
    }
    /// <summary>
    /// Takes one selected chip off the stake when more than one chip's worth remains. Otherwise the
    /// whole stake is refunded and the box is hidden.
    /// </summary>
    public void ON_CLICK_RIGHT_MOUSE_BUTTON()
    {
        // Uses a strict "greater than": for example, a stake of 30 with a chip of 10 drops to 20,
        // but a stake of 10 with a chip of 10 falls to the full-removal branch.
        if (Txt_MyBet.text != "" && int.Parse(Txt_MyBet.text) > Roullate_Mini_Manager.Inst.Selected_Bet_Amount)
        {
            Debug.Log("BAL :" + float.Parse(Roullate_Mini_Manager.Inst.TxtTotalBalance.text));
            SET_BET_BG();
            Txt_MyBet.text = (int.Parse(Txt_MyBet.text) - Roullate_Mini_Manager.Inst.Selected_Bet_Amount).ToString();
            if (Roullate_Mini_Manager.Inst.Play_Plus == false)
            {
                Roullate_Mini_Manager.Inst.TxtPlayChips.text = "0";
                Roullate_Mini_Manager.Inst.Play_Plus = true;
            }
            Roullate_Mini_Manager.Inst.TxtPlayChips.text = (int.Parse(Roullate_Mini_Manager.Inst.TxtPlayChips.text) - Roullate_Mini_Manager.Inst.Selected_Bet_Amount).ToString();

            Roullate_Mini_Manager.Inst.TxtTotalBalance.text = (float.Parse(Roullate_Mini_Manager.Inst.TxtTotalBalance.text) + Roullate_Mini_Manager.Inst.Selected_Bet_Amount).ToString();
        }
        else
        {
            BetBox.transform.localScale = Vector3.zero;
            // The empty check keeps int.Parse from running on a blank stake.
            if (Txt_MyBet.text != "")
            {
                Roullate_Mini_Manager.Inst.TxtPlayChips.text = (int.Parse(Roullate_Mini_Manager.Inst.TxtPlayChips.text) - int.Parse(Txt_MyBet.text)).ToString();
                Roullate_Mini_Manager.Inst.TxtTotalBalance.text = (float.Parse(Roullate_Mini_Manager.Inst.TxtTotalBalance.text) + int.Parse(Txt_MyBet.text)).ToString();
            }
            Txt_MyBet.text = "";
            Roullate_Mini_Manager.Inst.Play_Plus = true;
        }
    }
    /// <summary>
    /// Adds the current stake to itself, charging that amount to the balance and adding it to play
    /// chips. It does nothing on an empty box, when the balance is below the chip or the stake, or
    /// when the doubled stake would pass the box's cap.
    /// </summary>
    public void IM_DOUBLE()
    {
        // Stays 0 for an empty box, but the condition below also requires a non-empty stake, so an
        // empty box is never changed.
        int OldValue = 0;
        if (Txt_MyBet.text != "")
        {
            OldValue = int.Parse(Txt_MyBet.text);
        }

        if (Txt_MyBet.text != "" && float.Parse(Roullate_Mini_Manager.Inst.TxtTotalBalance.text) >= Roullate_Mini_Manager.Inst.Selected_Bet_Amount && float.Parse(Roullate_Mini_Manager.Inst.TxtTotalBalance.text) >= OldValue)
        {
            if (myButtonName.Equals("_1st12") || myButtonName.Equals("_2st12") || myButtonName.Equals("_3st12") || myButtonName.Equals("_2to1_1") || myButtonName.Equals("_2to1_2") || myButtonName.Equals("_2to1_3")
                || myButtonName.Equals("_1to18") || myButtonName.Equals("_19to36") || myButtonName.Equals("Even") || myButtonName.Equals("Odd") || myButtonName.Equals("Red_c") || myButtonName.Equals("Black_c"))
            {
                // Example: an outside stake of 30000 doubles to 60000, over 50000, so it is
                // skipped.
                if (int.Parse(Txt_MyBet.text) + OldValue <= 50000)
                {
                    Txt_MyBet.text = (int.Parse(Txt_MyBet.text) + OldValue).ToString();
                    Roullate_Mini_Manager.Inst.TxtTotalBalance.text = (float.Parse(Roullate_Mini_Manager.Inst.TxtTotalBalance.text) - OldValue).ToString();
                    Roullate_Mini_Manager.Inst.TxtPlayChips.text = (int.Parse(Roullate_Mini_Manager.Inst.TxtPlayChips.text) + OldValue).ToString();
                }
            }
            else
            {
                // Example: an inside stake of 2000 becomes 4000 and the balance drops by 2000,
                // while 3000 would reach 6000 and be skipped.
                if (int.Parse(Txt_MyBet.text) + OldValue <= 5000)
                {
                    Txt_MyBet.text = (int.Parse(Txt_MyBet.text) + OldValue).ToString();
                    Roullate_Mini_Manager.Inst.TxtTotalBalance.text = (float.Parse(Roullate_Mini_Manager.Inst.TxtTotalBalance.text) - OldValue).ToString();
                    Roullate_Mini_Manager.Inst.TxtPlayChips.text = (int.Parse(Roullate_Mini_Manager.Inst.TxtPlayChips.text) + OldValue).ToString();
                };
            }
        }

    }
    /// <summary>
    /// Hides and empties the box without touching the balance or play chips, so callers must settle
    /// those totals themselves.
    /// </summary>
    public void IM_CLEAR()
    {
        BetBox.transform.localScale = Vector3.zero;
        Txt_MyBet.text = "";
        Roullate_Mini_Manager.Inst.Play_Plus = true;
    }
    /// <summary>
    /// Restores the saved stake and adds it to play chips only when the balance covers it. Unlike
    /// REPET_LAST_BET, it leaves the balance text unchanged.
    /// </summary>
    public void REPET_LAST_BET_Start()
    {
        if (My_Last_BetValue != string.Empty)
        {
            // Example: with a saved stake of 200 and a balance of 150, nothing is restored.
            if (float.Parse(Roullate_Mini_Manager.Inst.TxtTotalBalance.text) >= int.Parse(My_Last_BetValue))
            {
                BetBox.transform.localScale = Vector3.one;
                Txt_MyBet.text = "";
                Txt_MyBet.text = My_Last_BetValue;

                Roullate_Mini_Manager.Inst.TxtPlayChips.text = (int.Parse(Roullate_Mini_Manager.Inst.TxtPlayChips.text) + int.Parse(Txt_MyBet.text)).ToString();
            }
        }
    }
    /// <summary>
    /// Restores the saved stake, adds it to play chips and deducts it from the balance, provided
    /// the balance is at least that stake.
    /// </summary>
    public void REPET_LAST_BET()
    {
        if (My_Last_BetValue != string.Empty)
        {
            if (float.Parse(Roullate_Mini_Manager.Inst.TxtTotalBalance.text) >= int.Parse(My_Last_BetValue))
            {
                BetBox.transform.localScale = Vector3.one;
                Txt_MyBet.text = "";
                Txt_MyBet.text = My_Last_BetValue;

                Roullate_Mini_Manager.Inst.TxtPlayChips.text = (int.Parse(Roullate_Mini_Manager.Inst.TxtPlayChips.text) + int.Parse(Txt_MyBet.text)).ToString();
                Roullate_Mini_Manager.Inst.TxtTotalBalance.text = (float.Parse(Roullate_Mini_Manager.Inst.TxtTotalBalance.text) - int.Parse(My_Last_BetValue)).ToString();
            }
        }
    }

    void SET_BET_BG()
    {
    }
    #region Mouse Enter / Exit
    /// <summary>
    /// Outside-bet boxes light their parent's image, other named boxes turn their own image
    /// semi-opaque, and both tell the manager which box is hovered. A "small" box instead lights
    /// every image in its list and sends no notification.
    /// </summary>
    public void OnPointerEnter(PointerEventData eventData)
    {

        Debug.Log("<Color=red>COllide >>>>>>>></Color>");
        if (myButtonName != "small")
        {
            if (myButtonName.Equals("_1st12") || myButtonName.Equals("_2st12") || myButtonName.Equals("_3st12") || myButtonName.Equals("_2to1_1") || myButtonName.Equals("_2to1_2") || myButtonName.Equals("_2to1_3")
                || myButtonName.Equals("_1to18") || myButtonName.Equals("_19to36") || myButtonName.Equals("Even") || myButtonName.Equals("Odd") || myButtonName.Equals("Red_c") || myButtonName.Equals("Black_c"))
            {
                this.transform.parent.GetComponent<Image>().enabled = true;
            }
            else
            {
                // Alpha 150/255 gives roughly 59% opacity.
                GetComponent<Image>().color = new Color(1f, 1f, 1f, 150f / 255f);
            }
            Roullate_Mini_Manager.Inst.POINTER_ENTER_HIGHTLIGHT(myButtonName);
        }
        else
        {
            if (HighLight_My_SmallList.Count > 0)
            {
                for (int i = 0; i < HighLight_My_SmallList.Count; i++)
                {
                    HighLight_My_SmallList[i].GetComponent<Image>().enabled = true;
                }
            }
        }
    }
    /// <summary>
    /// Undoes the OnPointerEnter highlight, but only while the box is not Selected, so a selected
    /// box stays lit after the pointer leaves.
    /// </summary>
    public void OnPointerExit(PointerEventData eventData)
    {
        Debug.Log("<Color=red>Exit COllide >>>>>>>></Color>");
        if (Selected == false)
        {
            if (myButtonName != "small")
            {
                if (myButtonName.Equals("_1st12") || myButtonName.Equals("_2st12") || myButtonName.Equals("_3st12") || myButtonName.Equals("_2to1_1") || myButtonName.Equals("_2to1_2") || myButtonName.Equals("_2to1_3")
                  || myButtonName.Equals("_1to18") || myButtonName.Equals("_19to36") || myButtonName.Equals("Even") || myButtonName.Equals("Odd") || myButtonName.Equals("Red_c") || myButtonName.Equals("Black_c"))
                {
                    this.transform.parent.GetComponent<Image>().enabled = false;
                }
                else
                {
                    // The zero alpha makes the image invisible again.
                    GetComponent<Image>().color = new Color(255f, 255f, 255f, 0f);
                }
                Roullate_Mini_Manager.Inst.POINTER_EXIT_HIGHTLIGHT(myButtonName);
            }
            else
            {
                if (HighLight_My_SmallList.Count > 0)
                {
                    for (int i = 0; i < HighLight_My_SmallList.Count; i++)
                    {
                        HighLight_My_SmallList[i].GetComponent<Image>().enabled = false;
                    }
                }
            }
        }
    }
    #endregion
}
