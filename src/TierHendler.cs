/*
 * Handles mouse input on the tier betting screen and loads, clears and doubles its saved tier
 * bets. Update runs only while the manager allows clicks, Take is false and the screen has a
 * nonzero scale. It raycasts at the cursor and sends left clicks, right clicks and held-left
 * repeats either to one of the four tier buttons or to a single box. Close_TierScreen hides the
 * screen by scaling it to zero, which also stops input. Saved amounts come from four PlayerPrefs
 * keys, each tied by position to entries 0 to 3 of the tier lists.
 */
using System.Collections.Generic;
using UnityEngine;


public class TierHendler : MonoBehaviour
{
    public static TierHendler Inst;
    private float startTime;
    /// <summary>
    /// released is true while the left button is up and ready for a new press. It stays false from the
    /// press until the button is released.
    /// </summary>
    bool released = true;
    float timer;
    /// <summary>
    /// Seconds the left button must stay down before a held press starts repeating.
    /// </summary>
    public float holdTime = .4f;
    public List<Tier_HighLights> Tier_HighLight_Lists;
    public List<Tier_HighLights> Tier_HighLight_Lists_ONBoard;
    public List<Roullate_Mini_BetHightlight> Tier_AllBox_LIST;
    void Start()
    {
        Inst = this;
    }

    void Update()
    {

        if (Roullate_Mini_Manager.Inst.CLICK_ACTION && !Roullate_Mini_Manager.Inst.Take)
        {
            if (transform.localScale.x > 0)
            {
                if (Input.GetMouseButtonDown(0) && released)
                {
                    // Both values start at the same time, so the hold check below measures the
                    // time since the press.
                    startTime = Time.time;
                    timer = startTime;
                    released = false;
                    Roullate_Mini_SoundManager.Inst.PlaySFX(0);

                    // A 2D raycast with a zero direction tests only the collider under the
                    // cursor's world point.
                    RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
                    if (hit.collider != null)
                    {
                        Debug.Log("HIT COLLL >>>>>>>>>>>>>");
                        Roullate_Mini_SoundManager.Inst.PlaySFX(0);

                        // The four named tier buttons carry Tier_HighLights; any other collider
                        // that is hit is treated as a box with Roullate_Mini_BetHightlight.
                        if (checkNot_Tier(hit.collider.gameObject.name))
                        {
                            hit.collider.gameObject.GetComponent<Tier_HighLights>().ON_CLICK_LEFT_MOUSE_BUTTON();
                        }
                        else
                        {
                            // Left clicks on boxes need a selected amount of at least 10; below
                            // that, only an alert is shown.
                            if (Roullate_Mini_Manager.Inst.Selected_Bet_Amount >= 10)
                            {
                                hit.collider.gameObject.GetComponent<Roullate_Mini_BetHightlight>().ON_CLICK_LEFT_MOUSE_BUTTON();
                            }
                            else
                            {
                                CommenMSG.Inst.MSG("ALERT", "Please select maximum amount 10.!");
                            }
                        }

                    }
                }
                // Right clicks have no press tracking and no amount check, so each right press
                // acts once on whatever is under the cursor.
                if (Input.GetMouseButtonDown(1))
                {
                    Roullate_Mini_SoundManager.Inst.PlaySFX(0);

                    RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
                    if (hit.collider != null)
                    {
                        Roullate_Mini_SoundManager.Inst.PlaySFX(0);


                        if (checkNot_Tier(hit.collider.gameObject.name))
                        {
                            hit.collider.gameObject.GetComponent<Tier_HighLights>().ON_CLICK_RIGHT_MOUSE_BUTTON();
                        }
                        else
                        {
                            hit.collider.gameObject.GetComponent<Roullate_Mini_BetHightlight>().ON_CLICK_RIGHT_MOUSE_BUTTON();

                        }
                    }
                }
                if (Input.GetKey(KeyCode.Mouse0) && !released)
                {
                    timer += Time.deltaTime;
                    // Because timer starts equal to startTime, this fires once more than holdTime
                    // seconds have passed. From then on it repeats the left-click action every
                    // frame until release: with 0.4 seconds and 60 frames per second, that is
                    // about 60 clicks in the following second.
                    if (timer > (startTime + holdTime))
                    {
                        Roullate_Mini_SoundManager.Inst.PlaySFX(0);

                        RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
                        if (hit.collider != null)
                        {
                            Roullate_Mini_SoundManager.Inst.PlaySFX(0);

                            if (checkNot_Tier(hit.collider.gameObject.name))
                            {
                                hit.collider.gameObject.GetComponent<Tier_HighLights>().ON_CLICK_LEFT_MOUSE_BUTTON();
                            }
                            else
                            {
                                if (Roullate_Mini_Manager.Inst.Selected_Bet_Amount >= 10)
                                {
                                    hit.collider.gameObject.GetComponent<Roullate_Mini_BetHightlight>().ON_CLICK_LEFT_MOUSE_BUTTON();
                                }
                                else
                                {
                                    CommenMSG.Inst.MSG("ALERT", "Please select maximum amount 10.!");
                                }
                            }

                        }
                    }
                }
            }
        }
        // This check sits outside the gates, so releasing the button while the screen is closed or
        // clicks are blocked still resets the press state.
        if (Input.GetMouseButtonUp(0))
        {
            released = true;
        }
    }       
  
    /// <summary>
    /// Returns true for exactly the four tier button names and false for every other name.
    /// </summary>
    bool checkNot_Tier(string name)
    {
        bool isTier;
        if (name.Equals("BtnTier") || name.Equals("BtnOrpheline") || name.Equals("BtnVoisinsDU") || name.Equals("BtnZeroSpiel"))
        {
            isTier = true;
        }
        else
        {
            isTier = false;
        }
        return isTier;
    }

    public void Close_TierScreen()
    {
        transform.GetChild(1).gameObject.SetActive(false);
        transform.localScale = Vector3.zero;
    }
    // Load Old Amount Data
    public void Tier_AmountDATA_CALL_OnBoard()
    {
        // The TIERS key fills slot 0, ORPH slot 1, VDU slot 2 and ZEROSL slot 3; a missing key
        // leaves its slot as it is.
        if (PlayerPrefs.HasKey("lastChipsTIERS_data"))
        {
            Tier_HighLight_Lists_ONBoard[0].SET_OLD_DATA(PlayerPrefs.GetString("lastChipsTIERS_data"));
        }

        if (PlayerPrefs.HasKey("lastChipsORPH_data"))
        {
            Tier_HighLight_Lists_ONBoard[1].SET_OLD_DATA(PlayerPrefs.GetString("lastChipsORPH_data"));
        }

        if (PlayerPrefs.HasKey("lastChipsVDU_data"))
        {
            Tier_HighLight_Lists_ONBoard[2].SET_OLD_DATA(PlayerPrefs.GetString("lastChipsVDU_data"));
        }

        if (PlayerPrefs.HasKey("lastChipsZEROSL_data"))
        {
            Tier_HighLight_Lists_ONBoard[3].SET_OLD_DATA(PlayerPrefs.GetString("lastChipsZEROSL_data"));
        }
    }

    // Load Old Amount Data
    public void Tier_AmountDATA_CALL()
    {
        // Uses the same keys as the on-board load but writes to the popup lists.
        if (PlayerPrefs.HasKey("lastChipsTIERS_data"))
        {
            Tier_HighLight_Lists[0].SET_OLD_DATA(PlayerPrefs.GetString("lastChipsTIERS_data"));
        }

        if (PlayerPrefs.HasKey("lastChipsORPH_data"))
        {
            Tier_HighLight_Lists[1].SET_OLD_DATA(PlayerPrefs.GetString("lastChipsORPH_data"));
        }

        if (PlayerPrefs.HasKey("lastChipsVDU_data"))
        {
            Tier_HighLight_Lists[2].SET_OLD_DATA(PlayerPrefs.GetString("lastChipsVDU_data"));
        }

        if (PlayerPrefs.HasKey("lastChipsZEROSL_data"))
        {
            Tier_HighLight_Lists[3].SET_OLD_DATA(PlayerPrefs.GetString("lastChipsZEROSL_data"));
        }
    }

    // FULL CLEAR AREA !!!!!    
    public void FullClear_Tier()
    {
        // The loop runs over the popup list's count and indexes the on-board list with the same
        // index, so the on-board list must be at least as long.
        for (int T = 0; T < Tier_HighLight_Lists.Count; T++)
        {
            Tier_HighLight_Lists[T].RESET_Tier();
            Tier_HighLight_Lists_ONBoard[T].RESET_Tier();
        }
    }


    public void Double_Tier()
    {
        for (int T = 0; T < Tier_HighLight_Lists.Count; T++)
        {
            // Only the popup lists are doubled; the on-board copies are left as they are.
            Tier_HighLight_Lists[T].IM_DOUBLE();
        }

    }

    public void Clear_Saved_Data()
    {
        // Removes the four keys the load methods read, so a later load changes nothing.
        PlayerPrefs.DeleteKey("lastChipsTIERS_data");
        PlayerPrefs.DeleteKey("lastChipsORPH_data");
        PlayerPrefs.DeleteKey("lastChipsVDU_data");
        PlayerPrefs.DeleteKey("lastChipsZEROSL_data");
    }


}
