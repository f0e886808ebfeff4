/*
 * Shows one reward icon with its amount. A base item goes in imgBaseItem at the sprite's native
 * size; otherwise the sprite goes on the card avatar image. Only the chosen image stays active.
 */
using UnityEngine;
using UnityEngine.UI;

public class DailyQuestItemRewarder : MonoBehaviour 
{
    [SerializeField]
    private Image imgBaseItem;
    [SerializeField]
    private Image avatarCard;
    [SerializeField]
    private Text txtAmount;

    public void SetData(Sprite avatar,int amount, bool isBaseData = true)
    {
        if(isBaseData)
        {
            imgBaseItem.sprite = avatar;
            imgBaseItem.gameObject.SetActive(true);
            avatarCard.gameObject.SetActive(false);
            imgBaseItem.SetNativeSize();
        }
        else
        {
            avatarCard.sprite = avatar;
            avatarCard.gameObject.SetActive(true);
            imgBaseItem.gameObject.SetActive(false);
        }

        txtAmount.text = amount.ToString();
    }
}
