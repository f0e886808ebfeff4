/*
 * One gem-pack entry in the shop: Initer fills it from a GemData asset and keeps the product id,
 * the buy button sends that id to InAppShop, and setOnlinePrice can later replace the local price
 * text.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class GemItem : MonoBehaviour
{
    [SerializeField]
    private Image _PreviewImg;

    [SerializeField]
    private Text DescriptionText;
    [SerializeField]
    private Text PriceText;
    [SerializeField]
    private Button BuyBtn;

    private string id;
    [SerializeField]
    private GameObject hotObject;

    private void Awake()
    {
        BuyBtn.onClick.AddListener(BuyProduct);
    }

    private void BuyProduct()
    {
        InAppShop.instance.BuyProduct(id);
    }

    public void DestroyButton()
    {
        gameObject.SetActive(false);
    }

    public void Initer(GemData data)
    {
        id = data.id;

        // The pack's GemIndex value picks its icon by position in listIconGem, and SetNativeSize
        // then resizes the image to that sprite.
        _PreviewImg.sprite = DataController.Instance.dataResource.listIconGem[(int)data.index];
        PriceText.text = data.priceLocal;
        DescriptionText.text = data.descriptText;
        _PreviewImg.SetNativeSize();
        hotObject.SetActive(data.isHot);
    }

    public void setOnlinePrice(string price)
    {
        PriceText.text = price;
    }


}
