/*
 * Shows one chest reward: SetData picks the card-piece or equipment image, sets the "x" amount
 * text, activates the tile and starts a short fly-in. The coroutine waits 0.3 seconds, then jumps
 * the card from the chest anchor on OpenChestView to its layout position while scaling up from
 * zero. The amount appears after another 0.5 seconds.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class RewardChestElement : MonoBehaviour
{
    [SerializeField]
    private Image imgCardPiece;
    [SerializeField]
    private Image imgEquipment;
    [SerializeField]
    private Text txtAmountShow;
    [SerializeField]
    private Transform transCardPiece;

    private Vector3 chestPosition;
    private const string amountString = "x{0}";

    public void SetData(DataItemType typeReward, Sprite avatar, int amount)
    {
        switch (typeReward)
        {
            case DataItemType.CARD_PIECE:
                imgCardPiece.sprite = avatar;
                imgCardPiece.gameObject.SetActive(true);
                imgEquipment.gameObject.SetActive(false);
                break;
            case DataItemType.EQUIPMENT:
                imgEquipment.sprite = avatar;
                imgCardPiece.gameObject.SetActive(false);
                imgEquipment.gameObject.SetActive(true);
                break;
            default:
                break;
        }

        txtAmountShow.text = string.Format(amountString, amount);

        gameObject.SetActive(true);
        // Card and amount stay hidden until the delayed animation turns them on.
        transCardPiece.gameObject.SetActive(false);
        txtAmountShow.gameObject.SetActive(false);

        StartCoroutine(IDoAnimation());
    }

    IEnumerator IDoAnimation()
    {
        yield return Yielders.Get(0.3f);
        transCardPiece.gameObject.SetActive(true);
        chestPosition = FindObjectOfType<OpenChestView>().ChestPosition;

        // The layout position is read before the card moves to the chest, so the jump returns it
        // to where the parent layout placed it.
        Vector3 endPosition = transCardPiece.position;
        transCardPiece.position = chestPosition;
        transCardPiece.DOJump(endPosition, 1.5f, 1, 0.5f);

        transCardPiece.localScale = Vector3.zero;
        transCardPiece.DOScale(Vector3.one, 0.5f);
        yield return Yielders.Get(0.5f);

        txtAmountShow.gameObject.SetActive(true);
    }
}
