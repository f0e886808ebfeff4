/*
 * One day's tile in the daily-login strip: SetUpBaseData fills its fixed look once and stores its
 * position, SetData marks it against today's index, and RewardThis switches it to collected when
 * the reward is claimed.
 */
using UnityEngine;
using UnityEngine.UI;

public class DailyElement : MonoBehaviour
{
    [SerializeField]
    private Text tittle;
    [SerializeField]
    private Image avatar;
    [SerializeField]
    private Text amount;

    [SerializeField]
    private GameObject receivedObj;
    [SerializeField]
    private GameObject glowObj;
    private int index;

    [SerializeField]
    private GameObject puzzleObject;

    static string dayString = "DAY {0}";

    public void SetUpBaseData(int index, Sprite avatar, int amount, bool isEnablePuzzle)
    {
        this.index = index;

        // The index is zero-based and the label is one-based, so index 0 shows "DAY 1".
        tittle.text = string.Format(dayString, index + 1);

        puzzleObject.gameObject.SetActive(isEnablePuzzle);

        this.avatar.sprite = avatar;
        this.amount.text = amount.ToString();
    }

    /// <summary>
    /// Both markers are cleared first, so a repeated call leaves only the state for the given
    /// index: earlier days get the received mark, today glows, and later days show neither.
    /// </summary>
    public void SetData(int indexToday)
    {
        receivedObj.SetActive(false);
        glowObj.SetActive(false);

        if (index < indexToday)
        {
            DoReceived();
        }
        else if (index == indexToday)
        {
            DoReceiving();
        }
        else
        {
            DoNotReceive();
        }
    }

    void DoReceived()
    {
        receivedObj.SetActive(true);
    }

    void DoReceiving()
    {
        glowObj.SetActive(true);
    }

    void DoNotReceive()
    {
        receivedObj.SetActive(false);
    }

    public void RewardThis()
    {
        glowObj.SetActive(false);
        receivedObj.SetActive(true);

        ScoreBubble.Bubbling("Collected", transform.position, 2);
    }
}
