/*
 * Makes each chip button part of a radio group connected through an event. A click broadcasts the
 * chip's name, and every enabled chip compares that name with its own. Only the matching chip
 * scales up and sets the manager's bet amount; the others shrink back. The chip whose value is 2
 * starts selected. Hovering enlarges any chip, and leaving shrinks it only if it is not the
 * selected one.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;

public class Roullate_Mini_bet_Selection : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{

    public static Roullate_Mini_bet_Selection Inst;
    public string MyBetSelected;
    public bool Selected;
    [SerializeField] private int MyValue;
    void Start()
    {
        Inst = this;
        GetComponent<Button>().onClick.AddListener(ON_Box_Click);
        // The GameObject name serves as the chip's identity in the broadcast, so chip names must
        // be distinct.
        MyBetSelected = name;

        // This is done in Start without raising the event, so no click sound plays for the default
        // chip.
        if (MyValue.Equals(2))
        {
            Selected = true;
            Roullate_Mini_Manager.Inst.Selected_Bet_Amount = MyValue;
            transform.localScale = new Vector3(1.2f, 1.2f, 1.0f);
        }
    }
    public void ON_Box_Click()
    {
        Roullate_Mini_EventSystem.SelectedBET_Roullate0(MyBetSelected);
    }

    void OnEnable()
    {
        Roullate_Mini_EventSystem.BetSelect_Roullate0 += IM_SELECTED;
    }

    void OnDisable()
    {
        Roullate_Mini_EventSystem.BetSelect_Roullate0 -= IM_SELECTED;
    }


    public void IM_SELECTED(string name)
    {
        if (name.Equals(MyBetSelected))
        {
            Roullate_Mini_SoundManager.Inst.PlaySFX(0);
            Selected = true;
            Roullate_Mini_Manager.Inst.Selected_Bet_Amount = MyValue;
            transform.localScale = new Vector3(1.2f, 1.2f, 1.0f);
        }
        else
        {
            Selected = false;
            transform.localScale = new Vector3(1f, 1f, 1.0f);
        }
    }

    public void IM_NOT_SELECTED(string action)
    {
        Selected = false;
        transform.localScale = new Vector3(1f, 1f, 1.0f);
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        iTween.ScaleTo(gameObject, iTween.Hash("x", 1.2f, "y", 1.2f, "z", 1, "time", .2f, "easetype", iTween.EaseType.easeOutExpo));
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (!Selected)
        {
            iTween.ScaleTo(gameObject, iTween.Hash("x", 1, "y", 1, "z", 1, "time", 1f, "easetype", iTween.EaseType.easeOutExpo));
        }
    }
}
