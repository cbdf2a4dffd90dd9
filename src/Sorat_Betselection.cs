/*
 * Drives one bet-amount chip button. A click broadcasts the chip's object name through
 * Sorat_EventSystem.SelectedBET_Card, and every subscribed chip receives it in IM_SELECTED. There
 * the matching chip enlarges and writes its MyValue into Sorat_Manager.Inst.Selected_Bet_Amount,
 * while the others shrink back. Subscribing follows OnEnable and OnDisable, so disabled chips
 * ignore the broadcast.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;

public class Sorat_Betselection : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler  // required interface when using the OnPointerEnter method.
{
    public static Sorat_Betselection Inst;
    public string MyBetSelected;
    public bool Selected;
    [SerializeField]
    int MyValue;

    // Start is called before the first frame update
    void Start()
    {
        Inst = this;
        gameObject.GetComponent<Button>().onClick.AddListener(ON_Box_Click);
        MyBetSelected = gameObject.name;
        // The chip named "1" starts selected, which sets the initial bet amount without playing a
        // sound.
        if (MyBetSelected.Equals("1"))
        {
            Selected = true;
            Sorat_Manager.Inst.Selected_Bet_Amount = MyValue;

            transform.localScale = new Vector3(1.2f, 1.2f, 1);
        }
    }

    public void ON_Box_Click()
    {
        Sorat_EventSystem.SelectedBET_Card(MyBetSelected);
    }


    private void OnEnable()
    {
        Sorat_EventSystem.BetSelect_Card += IM_SELECTED;
    }
    private void OnDisable()
    {
        Sorat_EventSystem.BetSelect_Card -= IM_SELECTED;
    }
    public void IM_SELECTED(string name)
    {
        if (name.Equals(MyBetSelected))
        {
            Lucky12_SoundManager.Inst.PlaySFX(0);
            Selected = true;
            Sorat_Manager.Inst.Selected_Bet_Amount = MyValue;
            transform.localScale = new Vector3(1.2f, 1.2f, 1);
        }
        else
        {
            Selected = false;
            transform.localScale = new Vector3(1, 1, 1);
        }

    }
    public void IM_NOT_SELECTED(string action)
    {
        // The argument is ignored; this always deselects.
        Selected = false;
        transform.localScale = new Vector3(1, 1, 1);
    }
    public void OnPointerEnter(PointerEventData eventData)
    {
        iTween.ScaleTo(gameObject, iTween.Hash(
           "x", 1.2f,
           "y", 1.2f,
           "z", 1,
           "time", 0.2f,
           "easetype", iTween.EaseType.easeOutExpo
           ));
    }

    // This function is called when the mouse is no longer over the GameObject.
    public void OnPointerExit(PointerEventData eventData)
    {
        // A selected chip keeps its 1.2 scale after the pointer leaves, while others ease back to
        // 1 over one second.
        if (!Selected)
        {
            iTween.ScaleTo(gameObject, iTween.Hash(
           "x", 1,
           "y", 1,
           "z", 1,
           "time", 1f,
           "easetype", iTween.EaseType.easeOutExpo
           ));

        }
    }
}
