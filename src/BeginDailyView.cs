/*
 * Builds the row of daily-login reward tiles and marks each one claimed, current or upcoming.
 * InitNewDayElement must create every tile before SetStateDay runs, since each tile compares its
 * own stored index with the given day.
 */
using System.Collections.Generic;
using UnityEngine;

public class BeginDailyView : MonoBehaviour
{
    [SerializeField]
    private BeginDayElement dayElement;
    [SerializeField]
    private Transform parentDayLogin;
    private List<BeginDayElement> listDayElements = new List<BeginDayElement>();
    public void InitNewDayElement(TypeReward rewardType, int index, Sprite avatar, int amount)
    {
        BeginDayElement newOne = Instantiate(dayElement);
        newOne.SetBaseData(index, avatar, amount, rewardType);
        listDayElements.Add(newOne);
        newOne.transform.SetParent(parentDayLogin, false);
    }

    public void SetStateDay(int dayGift)
    {
        for (int i = 0; i < listDayElements.Count; i++)
        {
            listDayElements[i].SetState(dayGift);
        }
    }
}
