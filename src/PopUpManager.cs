/*
 * Runs the lobby dialogs from one static instance: ShowComfirm fills and opens a notice that OK
 * closes, ShowAskQuestion stores yes and no callbacks that Answer runs after closing the question
 * panel, and the exchange and gem methods pass on to GlobalDataManager. On Start it opens the
 * first-week login strip and the daily login panel when their stored claim day is not today.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The lobby's dialogs: a notice with OK, a question with yes and no, and the ways to get more
/// coins, stamina or gems.
/// </summary>
public class PopUpManager : MonoBehaviour
{
    public static PopUpManager instance;

    [SerializeField]
    private GameObject confirmPanel;
    [SerializeField]
    private Text txtConfirmTitle, txtConfirmContent;
    [SerializeField]
    private Button btnOk;
    [SerializeField]
    private GameObject askPanel;
    [SerializeField]
    private Text txtAskTitle, txtAskContent;
    [SerializeField]
    private Button btnYes, btnNo;
    [SerializeField]
    private GameObject beginDailyPanel, dailyLoginPanel;

    /// <summary>
    /// Only one question's callbacks are held; a second ShowAskQuestion before an answer replaces
    /// the first pair.
    /// </summary>
    private Action onYes, onNo;

    private void Awake()
    {
        instance = this;
        btnOk.onClick.AddListener(() => confirmPanel.SetActive(false));
        btnYes.onClick.AddListener(() => Answer(onYes));
        btnNo.onClick.AddListener(() => Answer(onNo));
    }

    /// <summary>
    /// The login screens open by themselves once a day, the first-week strip only while it has
    /// days left.
    /// </summary>
    private void Start()
    {
        // The first-week strip opens while the stored day count is below the number of
        // listBeginLogin days, e.g. 3 used of 7 opens it and 7 of 7 does not.
        if (PlayerPrefs.GetInt("BeginDailyLoginDayLog", 0) < DataController.Instance.shopdataController.listBeginLogin.Length
            && !IsClaimedToday("BeginDailyLoginNewDay"))
        {
            beginDailyPanel.SetActive(true);
        }
        if (!IsClaimedToday("DailyLoginNewDay"))
        {
            dailyLoginPanel.SetActive(true);
        }
    }

    private static bool IsClaimedToday(string keyClaimDay)
    {
        // A day counts as claimed only when the stored text equals today's midnight
        // DateTime.ToBinary text, so a claim from yesterday stops counting at midnight.
        return PlayerPrefs.GetString(keyClaimDay) == DateTime.Today.ToBinary().ToString();
    }

    public void ShowComfirm(string title, string content)
    {
        txtConfirmTitle.text = title;
        txtConfirmContent.text = content;
        confirmPanel.SetActive(true);
    }

    public void ShowAskQuestion(string title, string content, Action yes, Action no)
    {
        txtAskTitle.text = title;
        txtAskContent.text = content;
        onYes = yes;
        onNo = no;
        askPanel.SetActive(true);
    }

    private void Answer(Action answer)
    {
        // The panel closes before the callback runs, so a callback can open a new question without
        // it being hidden at once.
        askPanel.SetActive(false);
        if (answer != null)
            answer();
    }

    public void AskForExchangeCoin()
    {
        GlobalDataManager.Instance.ShowExchange(UnitExchange.Coin);
    }

    public void AskForExchangeStamina()
    {
        GlobalDataManager.Instance.ShowExchange(UnitExchange.Stamina);
    }

    public void AskForBuyGem()
    {
        GlobalDataManager.Instance.OpenShop();
    }
}
