/*
 * A hero card cell in the inventory. SetUnchangaleData sets the avatar once, and SetChangaleData
 * refreshes the rarity border, the piece text and the progress slider on each redraw.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryCardElement : MonoBehaviour 
{
    [SerializeField]
    private Image imgAvatar;
    [SerializeField]
    private Image imgBorder;
    [SerializeField]
    private Text txtAmount;
    [SerializeField]
    private Slider processSlider;


    public void SetUnchangaleData(Sprite avatar)
    {
        imgAvatar.sprite = avatar;
    }

    public void SetChangaleData(bool isUnlocked, Sprite border, string amount, float process)
    {
        imgBorder.sprite = border;
        txtAmount.text = amount;
        // The slider clamps the value to its own minimum and maximum.
        processSlider.value = process;
    }
    
}
