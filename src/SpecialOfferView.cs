/*
 * Presents a special offer. InitData wires the buy button and the show-today toggle to a
 * SpecialOffController. ShowOffer activates only the banner at the given index, picks the 3-in-1
 * or 4-in-1 pack image, and sets the price text. ShowTimeCD displays a countdown string prepared
 * by the caller.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpecialOfferView : MonoBehaviour 
{
    [SerializeField]
    private Button btnBuy;
    [SerializeField]
    private Text txtPrice;
    [SerializeField]
    private Text txtCounterTime;
    [SerializeField]
    private GameObject[] listGameObjectBanner;
    [SerializeField]
    private Sprite spr3in1;
    [SerializeField]
    private Sprite spr4in1;
    [SerializeField]
    private Image packTypeImage;

    SpecialOffController controller;

    [SerializeField]
    private Toggle showTodayToggle;

    /// <summary>
    /// Each call adds the listeners again, so calling InitData twice makes every click reach the
    /// controller twice.
    /// </summary>
    public void InitData(SpecialOffController control)
    {
        controller = control;

        btnBuy.onClick.AddListener(BuyThisSpecial);
        // The toggle is on when showing today isn't allowed. isOn is set before the listener is
        // added, so this initial value doesn't reach the controller.
        showTodayToggle.isOn = !SpecialOffController.AllowShowToday();
        showTodayToggle.onValueChanged.AddListener(OnToggleChange);
    }



    public void ShowOffer(int index, bool is3in1, string price)
    {
        for (int i = 0; i < listGameObjectBanner.Length; i++)
        {
            // An index outside the array leaves every banner hidden.
            listGameObjectBanner[i].SetActive(i == index);
        }

        packTypeImage.sprite = is3in1 ? spr3in1 : spr4in1;
        txtPrice.text = price;
    }
    
    public void ShowTimeCD(string textTime)
    {
        txtCounterTime.text = textTime;
    }

    void BuyThisSpecial()
    {
        controller.RequestBuyProduct();
    }

    private void OnToggleChange(bool isOn)
    {
        controller.OnToggleTodayChange(isOn);
    }
}
