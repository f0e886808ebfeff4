using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A raid drop: shown when it dropped, dimmed when it missed.
/// </summary>
public class RewardItemElement : MonoBehaviour
{
    [SerializeField]
    private Image imgBorder;
    [SerializeField]
    private Image imgAvatar;
    private Color fadedColor = new Color(0.25f, 0.25f, 0.25f, 1f);

    public void SetOff()
    {
        imgBorder.color = fadedColor;
        imgAvatar.color = fadedColor;
    }

    public void SetData(Sprite border, Sprite avatar)
    {
        imgBorder.sprite = border;
        imgAvatar.sprite = avatar;
        imgBorder.color = Color.white;
        imgAvatar.color = Color.white;
    }
}
