/*
 * A lobby button that grants a random reward for watching a rewarded video, gated by a 15-minute
 * CounterRegen under a fixed key. isDone marks the reward as available: a click clears it and
 * shows the ad, and a finished video pays out and restarts the countdown. A skipped video, or an
 * ad that isn't ready, sets isDone again. The countdown text reads Free whenever the reward is
 * available.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class LobbyVideoRewardButton : MonoBehaviour
{
    const string KEY_VIDEO_LOBBY = "LobbyVideoKey";
    bool isDone = false;
    CounterRegen counterRegen;
    [SerializeField]
    Text txtShowTime;
    Button btnClicker;

    TimeSpan timeSpan = new TimeSpan(0, 15, 0);
    void Awake() {
        btnClicker = GetComponent<Button>();
        btnClicker.onClick.AddListener(OnClickVideoReward);

        counterRegen = CounterRegen.CreateACounter(KEY_VIDEO_LOBBY, timeSpan, OnCountDone, transform);
        counterRegen.CreateShowTime(ShowTimeCD);

        // With no PlayerPrefs entry for the key, the reward is available from the start.
        if(!PlayerPrefs.HasKey(KEY_VIDEO_LOBBY)) {
            isDone = true;
        }
    }

    void ShowTimeCD(TimeSpan span)
    {
        // A negative remaining time also shows Free, even before the done callback has fired.
        if(span.TotalSeconds < 0 || isDone) {
            txtShowTime.text = "Free";
        } else {
            // Example: 9 minutes 5 seconds remaining displays as 00:09:05 Until Free.
            txtShowTime.text = string.Format("{0:00}:{1:00}:{2:00} Until Free", span.Hours, span.Minutes, span.Seconds);
        }
    }
    void OnCountDone(int amount) {
        isDone = true;
    }

    void OnClickVideoReward()
    {
        if(!isDone) {
            return;
        }
        // isDone is cleared before the ad is shown, so further clicks return early while the video
        // runs.
        isDone = false;
        ShowVideosRewardAds();
    }

    void GetReward()
    {
        FunctionHelper.ShowDebug("Hi there, here your shit!");
        // Range(0, 3) returns 0, 1 or 2, so gems come one time in three and coins the rest of the
        // time.
        int index = UnityEngine.Random.Range(0, 3);
        
        if(index==1)
        {
            DataController.Instance.userController.AddGem(30);
            PopUpManager.instance.ShowComfirm("Reward", "Get 30 Gems");
        }
        else   
        {
        DataController.Instance.userController.AddCoin(7500);    
        PopUpManager.instance.ShowComfirm("Reward", "Get 7500 Coins");
        }

        // The countdown restarts only after a paid reward; isDone stays false until OnCountDone.
        counterRegen.ResetTimeSpan();
    }
    public void ShowVideosRewardAds()
    {
        if (AdmobAds.Instance.IsRewardReady()) {
            AdmobAds.Instance.ShowVideoReward(OnReaward, null);
        }else {
            isDone = true;
            PopUpManager.instance.ShowComfirm("Opp!", "Video reward is not ready now!");
        }
    }

    void OnReaward(ShowResult obj)
    {
        switch (obj)
        {
            // A failed show leaves isDone false, and in this class only OnCountDone sets it again.
            case ShowResult.Failed:
            break;
            case ShowResult.Skipped:
            isDone = true;
            break;
            case ShowResult.Finished:
            GetReward();
                
            break;
            default:
            break;
        }
    }
}
