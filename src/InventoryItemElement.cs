/*
 * An item cell in the inventory. Its avatar and border are set once; each redraw updates the
 * amount text and hides the cell when the item isn't owned.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryItemElement : MonoBehaviour 
{
    [SerializeField]
    private Image imgAvatar;
    [SerializeField]
    private Image imgBorder;
    [SerializeField]
    private Text txtAmount;

    public void SetUnchangaleData(Sprite avatar, Sprite border)
    {
        imgAvatar.sprite = avatar;
        imgBorder.sprite = border;
    }
    public void SetChangaleData(string amount, bool isHadItem)
    {
        txtAmount.text = amount;
        gameObject.SetActive(isHadItem);
    }
}
