using System;
using UnityEngine;

/// <summary>
/// First-week login strip. Each Start grants the stored day's reward and moves the stored day
/// forward one.
/// </summary>
public class BeginDailyController : MonoBehaviour
{
    private BeginDailyView dailyView;
    private DailyDataElement[] listDay;
    
    private int dayLogin;

    [SerializeField]
    private Canvas canvas;
    /// <summary>
    /// PopUpManager.Start compares the saved date, so Start grants and advances once a day.
    /// </summary>
    private void Start()
    {
        dayLogin = GetDayLogin();
        dailyView = GetComponent<BeginDailyView>();
        listDay = DataController.Instance.shopdataController.listBeginLogin;
        for (int i = 0; i < listDay.Length; i++)
        {
            var data = listDay[i];
            Sprite sprAvatar = data.GetSprite();
            dailyView.InitNewDayElement(data.rewardType, i, sprAvatar, data.amount);
        }

        // Grant first, then draw the state with the day just claimed as the current one.
        OnRewardDaily(dayLogin);
        dailyView.SetStateDay(dayLogin);

        canvas.worldCamera = Camera.main;
    }

    void OnRewardDaily(int dayReward)
    {
        // PopUpManager.Start opens the strip only while the stored day is below listDay.Length.
        listDay[dayReward].DoReward();

        SetDayNextLogin(dayReward + 1);

        DateTime newday = DateTime.Today;
        // The claim date is saved as DateTime binary text.
        PlayerPrefs.SetString("BeginDailyLoginNewDay", newday.ToBinary().ToString());
    }

    int GetDayLogin()
    {
        return PlayerPrefs.GetInt("BeginDailyLoginDayLog", 0);
    }

    void SetDayNextLogin(int nextDay)
    {
        PlayerPrefs.SetInt("BeginDailyLoginDayLog", nextDay);
    }
}
