using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A hero's page card in the upgrade scroll; it lights up while its page is shown.
/// </summary>
public class UpgradeCardElement : MonoBehaviour
{
    [SerializeField]
    private Image imgAvatar;
    [SerializeField]
    private Image imgRole;
    [SerializeField]
    private GameObject highlightObj;
    private int page;

    public void SetUnChangableData(int page, int idHero, Sprite roleSprite)
    {
        this.page = page;
        imgAvatar.sprite = DataController.Instance.GetAvatarHeroesByIDHeroes(idHero);
        imgRole.sprite = roleSprite;
    }

    public void OnPageChanged(int currentPage)
    {
        highlightObj.SetActive(currentPage == page);
    }
}
