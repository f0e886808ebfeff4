// Stand-in for the ad service (AdmobAds, ShowResult). No reward video is ever ready here; only a
// test's own call to MakeRewardReadyForTest may make one ready, with the result it will report.
using System;

public enum ShowResult
{
    Failed,
    Skipped,
    Finished
}

public class AdmobAds
{
    private static readonly AdmobAds instance = new AdmobAds();
    private ShowResult? readyResult;

    public static AdmobAds Instance
    {
        get { return instance; }
    }

    public bool IsRewardReady()
    {
        return readyResult.HasValue;
    }

    public void ShowVideoReward(Action<ShowResult> onResult, Action onClosed)
    {
        if (!readyResult.HasValue)
            return;
        ShowResult result = readyResult.Value;
        readyResult = null;
        onResult(result);
        if (onClosed != null)
            onClosed();
    }

    /// <summary>For tests only: the next reward video is ready and ends with this result.</summary>
    public void MakeRewardReadyForTest(ShowResult result)
    {
        readyResult = result;
    }

    internal void Clear()
    {
        readyResult = null;
    }
}
