using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// An owned hero's card in the hero deck; a click chooses it.
/// </summary>
public class BattleDeckCardSlot : MonoBehaviour
{
    [SerializeField]
    private Image imgAvatar;
    private int idHero;

    private void Awake()
    {
        GetComponent<Button>().onClick.AddListener(OnClick);
    }

    public void SetData(int idHero, Sprite avatar)
    {
        this.idHero = idHero;
        imgAvatar.sprite = avatar;
    }

    private void OnClick()
    {
        FindObjectOfType<BattleDeckController>().OnSelectCard(transform, idHero);
    }
}
