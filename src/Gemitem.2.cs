/*
 * Shows one gem pack in the shop and forwards a purchase of the pack's id to InAppShop; clicks do
 * nothing until Initer has supplied the pack.
 */
using UnityEngine;
using UnityEngine.UI;

public class Gemitem : MonoBehaviour
{
    //===============variable=================
    [SerializeField]
    private Image _PreviewImg;
    [SerializeField]
    private Text DescriptionText;
    [SerializeField]
    private Text PriceText;
    [SerializeField]
    private Button BuyBtn;

    private GemData _currentGemData;


    //============MonoBehaviour===============

    private void Awake()
    {
        BuyBtn.onClick.AddListener(BuyProduct);
    }

    //=================function

    private void BuyProduct()
    {
        if (_currentGemData == null)
            return;

        InAppShop.instance.BuyProduct(_currentGemData.id);
    }


    public void Initer(GemData data, string Price = null, string Describ = null)
    {
        _currentGemData = data;
        // The pack's index picks its icon from the shared icon list.
        _PreviewImg.sprite = DataController.Instance.dataResource.listIconGem[(int)_currentGemData.index];
        // A null argument falls back to the pack's own price or description text.
        PriceText.text = Price == null ? _currentGemData.priceLocal : Price;
        DescriptionText.text = Describ == null ? _currentGemData.descriptText : Describ;
        _PreviewImg.SetNativeSize();
    }
}
