/*
 * Builds the daily-login tiles from the shop's daily list and marks them with the saved day index.
 * On a collect event it grants that day's reward and stores the following index in PlayerPrefs for
 * the next visit.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class DailyLoginController : MonoBehaviour
{
    private DailyLoginView loginView;

    private DailyDataElement[] listData;

    private void Awake()
    {
        loginView = GetComponent<DailyLoginView>();

        listData = DataController.Instance.shopdataController.listDaily;

        EventMainMenuManager.instance.delegateClickedCollectDaily += OnRewardDaily;

        InitData();

        int day = GetDayLogin();

        loginView.SetDayLogin(day);
    }

    void OnDestroy()
    {
        EventMainMenuManager.instance.delegateClickedCollectDaily -= OnRewardDaily;
    }

    void OnRewardDaily(int dayReward)
    {
        listData[dayReward].DoReward();

        int nextDayIndex = 0;

        // Past the last entry the cycle wraps to 0: with 7 entries, claiming index 6 saves 0.
        if (dayReward < listData.Length - 1)
        {
            nextDayIndex = dayReward + 1;
        }

        SetDayNextLogin(nextDayIndex);

        DateTime newDay = DateTime.Today;

        // Today's date is stored as a DateTime.ToBinary value written as a string.
        PlayerPrefs.SetString("DailyLoginNewDay", newDay.ToBinary().ToString());
    }

    void InitData()
    {
        DailyDataElement currentElement;
        for (int i = 0; i < listData.Length; i++)
        {
            currentElement = listData[i];

            loginView.InitElement
                (i, currentElement.GetSprite(), currentElement.amount, currentElement.rewardType == TypeReward.CARD);
        }
    }

    int GetDayLogin()
    {
        // A missing key yields 0, so a first visit starts at the first tile.
        return PlayerPrefs.GetInt("DailyLoginDayLog", 0);
    }

    void SetDayNextLogin(int nextDay)
    {
        PlayerPrefs.SetInt("DailyLoginDayLog", nextDay);
    }
}
