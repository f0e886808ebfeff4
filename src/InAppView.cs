/*
 * Instantiates a GemItem per InitItems call into the grid parent and keeps them in call order, so
 * InitPrice and RemoveElement address items by that order.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class InAppView : MonoBehaviour
{
    [SerializeField]
    private GemItem gemItem;
    [SerializeField]
    private RectTransform parentGemItem;
    [SerializeField]
    private GameObject WindowObject;

    List<GemItem> listGemItem = new List<GemItem>();

    private RectTransform recTran;
    private void Awake()
    {
        Init();
    }

    private void Init()
    {
        recTran = GetComponent<RectTransform>();
    }

    public void InitItems(GemData gemdata)
    {
        GemItem gem = Instantiate(gemItem);

        gem.transform.SetParent(parentGemItem, false);
        gem.Initer(gemdata);
        listGemItem.Add(gem);
    }

    public void InitPrice(int index, string price)
    {
        listGemItem[index].setOnlinePrice(price);
    }

    public void RemoveElement(int index)
    {
        GemItem gem = listGemItem[index];
        // The item is deactivated, not destroyed, so the list positions of later items stay valid.
        gem.DestroyButton();
    }

    public void ReScaleGrid(int gemDataLenght)
    {
        GridLayoutGroup grid = parentGemItem.GetComponent<GridLayoutGroup>();

        // The height treats n items as n/2 rows plus half a cell: with cell height 200, spacing 20
        // and 6 items it is 220 * 6 / 2 + 100 = 760.
        parentGemItem.sizeDelta = new Vector2(parentGemItem.sizeDelta.x, (grid.cellSize.y + grid.spacing.y) * gemDataLenght / 2f + grid.cellSize.y / 2f);

    }

    public void SetWindownOnOff(bool isActive)
    {
        WindowObject.SetActive(isActive);
    }

}
