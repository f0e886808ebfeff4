/*
 * Fills one starter-pack reward cell with an avatar sprite, a frame sprite and a count shown as
 * "x" plus the amount, e.g. 3 gives "x3".
 */
using UnityEngine;
using UnityEngine.UI;

public class StarterPackItemElement : MonoBehaviour
{
    [SerializeField]
    Image avatar;
    [SerializeField]
    Image boarder;
    [SerializeField]
    Text txtAmountBonus;

    public void SetDataAvatar(Sprite avatarSprite, Sprite boarderSpr,int amount=1)
    {
        avatar.sprite = avatarSprite;
        boarder.sprite = boarderSpr;
        txtAmountBonus.text = string.Format("x{0}",amount);
    }
}
