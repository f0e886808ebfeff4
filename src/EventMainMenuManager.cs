/*
 * A scene singleton relay: a view calls one of the public methods, which passes its arguments to
 * the matching Action field if that field has a subscriber and otherwise does nothing. Controllers
 * attach with += so several can hear one event; assigning with = drops earlier listeners. The
 * manager keeps no state beyond these fields.
 */
using System;
using UnityEngine;

/// <summary>
/// The lobby's events: views raise them, the screens' controllers subscribe.
/// </summary>
public class EventMainMenuManager : MonoBehaviour
{
    /// <summary>
    /// This is set in Awake. ChapterElement reads it on click, so a manager must have awakened in
    /// the same scene first or that call throws.
    /// </summary>
    public static EventMainMenuManager instance;

    public Action<int> delegateClickedCollectDaily;
    public Action<int> delegateCompleteDailyQuest;
    public Action<int> delegateCompleteProcessQuest;
    public Action delegateOnClickedMarketUpdate;
    /// <summary>
    /// The arguments arrive in OnClickBuyItem's order: currency, amount, item id, slot index.
    /// </summary>
    public Action<CoinOrGem, int, int, int> delegateBuyItem;
    /// <summary>
    /// Receives the open count and the chest type, as passed to OnOpenChest.
    /// </summary>
    public Action<int, typeOfChest> delegateOnOpenChest;
    public Action delegateOnUpdateChestButton;
    /// <summary>
    /// UpdateChestCountDown raises this with the chest's index.
    /// </summary>
    public Action<int> delegateCheckRefreshChest;
    /// <summary>
    /// ChapterElement raises this through OnClickedChapter with the chapter id it shows.
    /// </summary>
    public Action<int> delegateClickedChapter;
    public Action<int> delegateClickedLevel;
    public Action<int> delegateSetCurrentIdLevel;
    /// <summary>
    /// Both toggle events pass the toggle's new on state.
    /// </summary>
    public Action<bool> delegateOnClickToggleNormal;
    public Action<bool> delegateOnClickToggleElite;
    public Action delegateOnLevelSelectClickNext;
    public Action delegateOnLevelSelectClickPrev;
    public Action delegateOnClickedReadyBtn;
    public Action delegateOnClickedPlayBtn;
    public Action<int> delegateClickChangeDeck;
    public Action<int> delegateClickChangeSkill;
    public Action delegateOnClickRaidButton;

    private void Awake()
    {
        instance = this;
    }

    public void OnClickedDailyButton(int day)
    {
        // The null check is needed because invoking a delegate with no subscriber throws a
        // NullReferenceException.
        if (delegateClickedCollectDaily != null)
            delegateClickedCollectDaily(day);
    }

    public void OnClickCompleteDailyQuest(int index)
    {
        if (delegateCompleteDailyQuest != null)
            delegateCompleteDailyQuest(index);
    }

    public void OnClickCompleteProcessQuest(int index)
    {
        if (delegateCompleteProcessQuest != null)
            delegateCompleteProcessQuest(index);
    }

    public void OnClickMarketUpdate()
    {
        if (delegateOnClickedMarketUpdate != null)
            delegateOnClickedMarketUpdate();
    }

    public void OnClickBuyItem(CoinOrGem unitCost, int amount, int id, int index)
    {
        // All four arguments pass through unchanged; nothing here checks the amount or the id.
        if (delegateBuyItem != null)
            delegateBuyItem(unitCost, amount, id, index);
    }

    public void OnOpenChest(int time, typeOfChest chest)
    {
        if (delegateOnOpenChest != null)
            delegateOnOpenChest(time, chest);
    }

    public void UpdateChestButton()
    {
        if (delegateOnUpdateChestButton != null)
            delegateOnUpdateChestButton();
    }

    public void UpdateChestCountDown(int indexChest)
    {
        if (delegateCheckRefreshChest != null)
            delegateCheckRefreshChest(indexChest);
    }

    public void OnClickedChapter(int id)
    {
        // The id is the value ChapterElement.SetData stored, which is also shown as the chapter's
        // label.
        if (delegateClickedChapter != null)
            delegateClickedChapter(id);
    }

    public void OnClickedLevel(int id)
    {
        if (delegateClickedLevel != null)
            delegateClickedLevel(id);
    }

    public void SetCurrentIdLevel(int id)
    {
        if (delegateSetCurrentIdLevel != null)
            delegateSetCurrentIdLevel(id);
    }

    public void ClickedToggleNormal(bool isOn)
    {
        if (delegateOnClickToggleNormal != null)
            delegateOnClickToggleNormal(isOn);
    }

    public void ClickedToggleElite(bool isOn)
    {
        if (delegateOnClickToggleElite != null)
            delegateOnClickToggleElite(isOn);
    }

    public void OnLevelSelectClickNext()
    {
        if (delegateOnLevelSelectClickNext != null)
            delegateOnLevelSelectClickNext();
    }

    public void OnClickReadyBtn()
    {
        if (delegateOnClickedReadyBtn != null)
            delegateOnClickedReadyBtn();
    }

    public void OnClickPlayBtn()
    {
        if (delegateOnClickedPlayBtn != null)
            delegateOnClickedPlayBtn();
    }

    public void OnClickChangeDeck(int index)
    {
        if (delegateClickChangeDeck != null)
            delegateClickChangeDeck(index);
    }

    public void OnClickChangeSkill(int index)
    {
        if (delegateClickChangeSkill != null)
            delegateClickChangeSkill(index);
    }

    public void OnClickRaidButton()
    {
        if (delegateOnClickRaidButton != null)
            delegateOnClickRaidButton();
    }
}
