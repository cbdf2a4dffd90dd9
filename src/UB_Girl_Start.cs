using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The dealer: throws the spin's cards one by one to the Andar and Bahar piles, andar first, and
/// clears the piles for the next round. Each thrown card is a copy of ThrowCard named after its card.
/// </summary>
public class UB_Girl_Start : MonoBehaviour
{
    public static UB_Girl_Start Inst;

    [SerializeField] GameObject ThrowCard;
    [SerializeField] GameObject Andar_Cards, Bahar_Cards;
    public float Throw_Time = 0.1f;

    void Awake()
    {
        Inst = this;
    }

    /// <summary>
    /// Lays out the cards already dealt (a join during the deal); each list is comma separated.
    /// </summary>
    public void AndarBaharCard_SET(string underCards, string baharCards)
    {
        Destroyee_Old_ThrowCards();
        foreach (string card in underCards.Split(','))
        {
            THROW(card, Andar_Cards);
        }
        foreach (string card in baharCards.Split(','))
        {
            THROW(card, Bahar_Cards);
        }
    }

    /// <summary>
    /// Deals the spin's deal_card list (UB_Manager.ThrowCardJsonList): even places to Andar, odd
    /// to Bahar.
    /// </summary>
    public void Card_Throw_Anim_Start()
    {
        StartCoroutine(THROW_ALL(UB_Manager.Inst.ThrowCardJsonList));
    }

    IEnumerator THROW_ALL(JSONObject cards)
    {
        for (int i = 0; i < cards.Count; i++)
        {
            THROW(cards[i].ToString().Trim(Casino_Config.Inst.trim_char_arry), i % 2 == 0 ? Andar_Cards : Bahar_Cards);
            yield return new WaitForSeconds(Throw_Time);
        }
    }

    void THROW(string card, GameObject pile)
    {
        if (card == "")
        {
            return;
        }
        GameObject thrown = Instantiate(ThrowCard, pile.transform);
        thrown.name = card;
        thrown.SetActive(true);
        thrown.GetComponent<Image>().sprite = Resources.Load<Sprite>("UnderBahar/CenterCardAnimation/" + card);
    }

    /// <summary>
    /// Stops a deal still running and removes every thrown card.
    /// </summary>
    public void Destroyee_Old_ThrowCards()
    {
        StopAllCoroutines();
        foreach (GameObject pile in new[] { Andar_Cards, Bahar_Cards })
        {
            for (int i = pile.transform.childCount - 1; i >= 0; i--)
            {
                Destroy(pile.transform.GetChild(i).gameObject);
            }
        }
    }
}
