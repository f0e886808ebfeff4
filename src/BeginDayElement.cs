/*
 * Renders one daily-login tile. SetBaseData fills either the currency image and plain number or
 * the card image and an "x" count. SetState then picks a look by comparing the tile's index with
 * the current day. Earlier days get the gray material. The current day also gets gray, plus a
 * pulsing get marker and a scrambled reveal of its amount. Later days hide the marker.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BeginDayElement : MonoBehaviour
{
    [SerializeField]
    private Text txtDayName;
    [SerializeField]
    private Text txtAmountBaseBonus;
    [SerializeField]
    private Text txtAmountCardBonus;
    [SerializeField]
    private Image imgAvatar;
    [SerializeField]
    private Image imgBaseData;
    [SerializeField]
    private GameObject getObj;
    private int index;
    [SerializeField]
    private Material grayMate;

    public void SetBaseData(int index, Sprite sprAvatar, int amount, TypeReward rewardType)
    {
        this.index = index;
        switch (rewardType)
        {
            case TypeReward.BASE_DATA:
                imgBaseData.sprite = sprAvatar;
                imgBaseData.SetNativeSize();
                txtAmountBaseBonus.text = amount.ToString();
                break;
            case TypeReward.CARD:
                imgAvatar.sprite = sprAvatar;
                txtAmountCardBonus.text = string.Format("x{0}", amount);
                break;
            default:
                break;
        }

        // Any reward type other than BASE_DATA, including ones the switch ignores, shows the card
        // image and count objects.
        bool isShowBasedata = rewardType == TypeReward.BASE_DATA;
        imgBaseData.gameObject.SetActive(isShowBasedata);
        txtAmountBaseBonus.gameObject.SetActive(isShowBasedata);
        imgAvatar.gameObject.SetActive(!isShowBasedata);
        txtAmountCardBonus.gameObject.SetActive(!isShowBasedata);

        // Index is zero-based, so index 0 shows "Day 1".
        txtDayName.text = string.Format("Day {0}", index +1);
    }

    public void SetState(int indexer)
    {
        if (index < indexer)
        {
            DoChoosed();
        }
        else if (index == indexer)
        {
            DoChoosing();
        }
        else
        {
            getObj.SetActive(false);
        }
    }

    private void DoChoosing()
    {
        imgBaseData.material = grayMate;
        imgAvatar.material = grayMate;
        // With -1 loops and Yoyo, the marker scales between its size and 1.2 without end until the
        // tween is killed.
        getObj.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.5f)
            .SetLoops(-1, LoopType.Yoyo);
        // Only the amount text that SetBaseData left active is cleared and retyped over 2 seconds
        // with scrambled characters.
        if (txtAmountBaseBonus.gameObject.activeInHierarchy)
        {
            string amountString = txtAmountBaseBonus.text;
            txtAmountBaseBonus.text = string.Empty;
            txtAmountBaseBonus.DOText(amountString, 2f, false, ScrambleMode.All);
        }

        if (txtAmountCardBonus.gameObject.activeInHierarchy)
        {
            string amountString = txtAmountCardBonus.text;
            txtAmountCardBonus.text = string.Empty;
            txtAmountCardBonus.DOText(amountString, 2f, false, ScrambleMode.All);
        }
    }
    private void DoChoosed()
    {
        imgBaseData.material = grayMate;
        imgAvatar.material = grayMate;
    }
}
