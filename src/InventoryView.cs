/*
 * Owns the inventory cells. Card cells are instantiated under heroPanel. Item cells are
 * instantiated under itemPanel, each wrapped in its own slot object. The cells are kept in lists
 * whose indices match the controller's hero and item lists. The Set methods forward data to the
 * cell at a given index, and SetShow switches which panel is active and scrolled.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class InventoryView : MonoBehaviour 
{
    [SerializeField]
    private InventoryCardElement elementCard;
    [SerializeField]
    private InventoryItemElement elementItem;
    [SerializeField]
    private GameObject elementItemSlot;
    [SerializeField]
    private RectTransform heroPanel,itemPanel;
    [SerializeField]
    private ScrollRect scroller;

    /// <summary>
    /// Positions here are the hero indices passed in by InventoryController; an index past Count
    /// throws.
    /// </summary>
    private List<InventoryCardElement> listElementCard = new List<InventoryCardElement>();
    private List<InventoryItemElement> listElementItem = new List<InventoryItemElement>();
    /// <summary>
    /// This list runs in step with listElementItem: slot k holds item cell k.
    /// </summary>
    private List<GameObject> listElementItemSlot = new List<GameObject>();
    
    public void SetShow(InventoryShow typeShow)
    {
        switch (typeShow)
        {
            case InventoryShow.ITEM:
            itemPanel.gameObject.SetActive(true);
            heroPanel.gameObject.SetActive(false);
            // The ScrollRect's content is repointed so that scrolling moves the visible panel.
            scroller.content = itemPanel;
            break;
            case InventoryShow.CHARACTER:
            itemPanel.gameObject.SetActive(false);
            heroPanel.gameObject.SetActive(true);
            scroller.content = heroPanel;
            break;
        }
    }

    public void SetUnChangableDataCard(int index,  Sprite avatar)
    {
        listElementCard[index].SetUnchangaleData( avatar);
    }

    public void SetChangableDataCard(int index, bool isUnlocked, Sprite border, string amount, float processPercent)
    {
        listElementCard[index].SetChangaleData(isUnlocked, border, amount, processPercent);
    }


    public void SetUnChangableDataItem(int index, Sprite avatar, Sprite border)
    {
        listElementItem[index].SetUnchangaleData(avatar, border);
    }
    public void SetChangableDataItem(int index, string amount, bool isHadItem)
    {
        listElementItem[index].SetChangaleData(amount, isHadItem);
    }
    

    public void FillElementCard(int newCount){
        
        // Only the shortfall is created, and extra cells are never removed. With 5 existing cells
        // and a newCount of 8, three are added; with a newCount of 3, nothing changes.
        int extend = newCount - listElementCard.Count;

        if (extend <= 0)
            return;
        for (int i = 0; i < extend; i++)
        {
            InventoryCardElement newElementCard = Instantiate<InventoryCardElement>(elementCard);
            newElementCard.transform.SetParent(heroPanel,false);
            listElementCard.Add(newElementCard);
        }
    }

    public void FillElementItem(int newCount)
    {
         int extend = newCount - listElementItem.Count;

        if (extend <= 0)
            return;
        for (int i = 0; i < extend; i++)
        {
            // The item cell lives inside its slot, so when SetChangaleData deactivates the cell,
            // the slot itself stays active.
            GameObject elementSlot = Instantiate<GameObject>(elementItemSlot);
            elementSlot.transform.SetParent(itemPanel, false);
            listElementItemSlot.Add(elementSlot);

            InventoryItemElement newElementCard = Instantiate<InventoryItemElement>(elementItem);
            newElementCard.transform.SetParent(elementSlot.transform, false);
            listElementItem.Add(newElementCard);
        }
    }
}
