/*
 * Displays one reward slot as a border plus either an item icon or a hero avatar. SetDataItem and
 * SetDataCard each show one image, hide the other and activate the slot, while SetBounder changes
 * only the border.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class RewardElement : MonoBehaviour
{

    [SerializeField] Image bounder;
    [SerializeField] Image heroesAvatar;
    [SerializeField] Image itemAvatar;
    [SerializeField] Button rewardBtn;

    void Awake()
    {
        rewardBtn.onClick.AddListener(OnClicked);
    }

    void OnClicked()
    {

    }

    public void SetDataItem(Sprite avatar)
    {
        heroesAvatar.gameObject.SetActive(false);
        itemAvatar.gameObject.SetActive(true);
        itemAvatar.sprite = avatar;
        gameObject.SetActive(true);
    }
    public void SetDataCard(Sprite avatar)
    {
        heroesAvatar.gameObject.SetActive(true);
        itemAvatar.gameObject.SetActive(false);
        heroesAvatar.sprite = avatar;
        gameObject.SetActive(true);
    }

    public void SetBounder(Sprite bounder)
    {
        this.bounder.sprite = bounder;
    }
}
