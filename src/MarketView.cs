/*
 * Creates the market's ten slots under contentElement and numbers each with its position, so
 * MarketController can address them by index; it also forwards the update button and shows the
 * countdown text.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MarketView : MonoBehaviour
{
    [SerializeField]
    private MarketElement marketElement;

    [HideInInspector]
    public List<MarketElement> listMarketElement = new List<MarketElement>();

    [SerializeField]
    private Transform contentElement;

    [SerializeField]
    private Button btnUpdate;

    [SerializeField]
    private Text textTimeCountDown;

    public void Init()
    {
        // MarketController restores ten slots and fills slots up to 9, so this count and those
        // loops go together.
        for (int i = 0; i < 10; i++)
        {
            MarketElement updatedElement = Instantiate(marketElement);

            updatedElement.index = i;

            updatedElement.transform.SetParent(contentElement, false);

            listMarketElement.Add(updatedElement);
        }

        btnUpdate.onClick.AddListener(OnClickUpgrade);
    }

    void OnClickUpgrade()
    {
        // MarketController listens on delegateOnClickedMarketUpdate and shows the paid-refresh
        // prompt.
        EventMainMenuManager.instance.OnClickMarketUpdate();
    }

    public void ShowTime(string timeShow)
    {
        textTimeCountDown.text = timeShow;
    }
}
