using System;
using UnityEngine;

/// <summary>
/// A repeating countdown kept under its save key as DateTime binary text. Each second it shows
/// the time left; when the deadline passes it calls onDone and starts the next period. A counter
/// with no saved key has never started, so it is ready at once.
/// </summary>
public class CounterRegen : MonoBehaviour
{
    private string saveKey;
    private TimeSpan span;
    private Action<int> onDone;
    private Action<TimeSpan> onShow;

    public static CounterRegen CreateACounter(string saveKey, TimeSpan span, Action<int> onDone, Transform parent)
    {
        CounterRegen counter = new GameObject("Counter " + saveKey).AddComponent<CounterRegen>();
        counter.transform.SetParent(parent, false);
        counter.saveKey = saveKey;
        counter.span = span;
        counter.onDone = onDone;
        return counter;
    }

    public void CreateShowTime(Action<TimeSpan> show)
    {
        onShow = show;
    }

    public void ResetTimeSpan()
    {
        PlayerPrefs.SetString(saveKey, (DateTime.Now + span).ToBinary().ToString());
        Tick();
    }

    private void OnEnable()
    {
        InvokeRepeating("Tick", 0f, 1f);
    }

    private void OnDisable()
    {
        CancelInvoke("Tick");
    }

    private void Tick()
    {
        TimeSpan left = PlayerPrefs.HasKey(saveKey)
            ? DateTime.FromBinary(long.Parse(PlayerPrefs.GetString(saveKey))) - DateTime.Now
            : TimeSpan.Zero;
        if (left.TotalSeconds <= 0)
        {
            PlayerPrefs.SetString(saveKey, (DateTime.Now + span).ToBinary().ToString());
            left = span;
            if (onDone != null)
                onDone(1);
        }
        if (onShow != null)
            onShow(left);
    }
}
