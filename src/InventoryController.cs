/*
 * Fills the inventory screen from shop and user data. Init runs from Awake: it creates one card
 * cell per hero and one item cell per shop item and sets their fixed avatars and borders. Redraw
 * then refreshes only the tab chosen by inventoryTypeShow, showing piece counts and progress for
 * heroes or quantities for items, and tells the view which panel to show. It redraws on every
 * later enable and whenever ShowTab switches tabs.
 */
using UnityEngine;
using System.Collections.Generic;

public class InventoryController : MonoBehaviour 
{

    InventoryView inventoryViewer;
    public InventoryShow inventoryTypeShow;
    bool isInited =false;
	
	void Awake () 
    {
	    Init();
	}

    void DrawListCard()
    {
        DataController controller =DataController.Instance;
        // Heroes and cards are read by the same index i, so listDataCards must line up with
        // listDataHeroes and be at least as long.
        List<ShopDataCharacter> listHero = controller.shopdataController.listDataHeroes;
        List<ShopDataCard> listCardData = controller.shopdataController.listDataCards;

        bool isHeroUnlocked = false;
        int levelRarity;
        int pieceQuantity, pieceRequire;
        int idHero = 0;
        string process;
        Sprite card;
        for (int i = 0; i < listHero.Count; i++)
        {

            idHero = listHero[i].id;
            isHeroUnlocked = controller.userController.IsThisHeroUnlocked(idHero);

            // The pieces needed are the rarity upgrade cost if unlocked, else the pieces to unlock.
            pieceQuantity = controller.userController.GetQuantityItem(listCardData[i].id);

            if (isHeroUnlocked)
            {
                levelRarity = controller.userController.GetHeroInventory(idHero).levelRarity;
                pieceRequire = controller.shopdataController.evolutionBoard.GetRequirePiece(levelRarity);
            }
            else
            {
            // A locked hero shows its card's starting rarity.
            levelRarity = (int)listCardData[i].theStartRarity;
            pieceRequire = controller.GetNumberCardToGetUnit(idHero);
            
            }
            
            // For example 12 owned of 20 needed gives 0.6 on the slider; a requirement of zero
            // gives infinity or NaN.
            process = string.Format(StringHelper.PERCENT_STRING, pieceQuantity, pieceRequire);
            // This sprite is passed as the card's border, chosen by rarity level.
            card = controller.GetSpriteCardRarityLevel(levelRarity);
            
            inventoryViewer.SetChangableDataCard(i, isHeroUnlocked, card, process, (float)pieceQuantity / pieceRequire);
        }
    }

    void DrawListItem()
    {
        DataController controller = DataController.Instance;
        List<ShopDataItem> listItem = controller.shopdataController.listDataItems;
        bool isHadItem;
        for (int i = 0; i < listItem.Count; i++)
        {
            int amount = controller.userController.GetQuantityItem(listItem[i].id);
            // The view hides the cell of any item whose quantity is zero.
            isHadItem = amount > 0;
            inventoryViewer.SetChangableDataItem(i, amount.ToString(), isHadItem);
        }
    }

    void Init()
    {
        inventoryViewer = GetComponent<InventoryView>();


        DataController controller = DataController.Instance;
        List<ShopDataCharacter> listHero = controller.shopdataController.listDataHeroes;
        int numberElement = listHero.Count;
        // FillElementCard only ever grows the cell list, so calling it again with the same count
        // adds nothing.
        inventoryViewer.FillElementCard(numberElement);
        
        Sprite avatar;
        Sprite border = null;
        int id;
        for (int i = 0; i < listHero.Count; i++)
        {
            id = listHero[i].id;
            avatar = controller.GetAvatarHeroesByIDHeroes(id);
            inventoryViewer.SetUnChangableDataCard(i, avatar);
        }
        List<ShopDataItem> listItem = controller.shopdataController.listDataItems;
        inventoryViewer.FillElementItem(listItem.Count);
        for (int i = 0; i < listItem.Count; i++)
        {
            ShopDataItem item = listItem[i];
            id = item.id;
            avatar = controller.GetItemAvatar(id);

            // Every item border is looked up with the EQUIPMENT type, whatever the item is.
            border = controller.GetNewBoarderItemOrCard(id, DataItemType.EQUIPMENT);

            inventoryViewer.SetUnChangableDataItem(i, avatar, border);
        }
        // Unity calls Awake before OnEnable, so the first activation draws twice: once here and
        // once in OnEnable.
        isInited = true;
        Redraw();
    }
    void OnEnable()
    {
        if (!isInited)
            return;
        Redraw();
    }

    /// <summary>
    /// The tab buttons pass an InventoryShow value.
    /// </summary>
    public void ShowTab(int tab)
    {
        inventoryTypeShow = (InventoryShow)tab;
        Redraw();
    }

    void Redraw()
    {
        // Any other tab value skips drawing, but SetShow below still runs.
        switch (inventoryTypeShow)
        {
            case InventoryShow.ITEM:
            DrawListItem();
            break;
            case InventoryShow.CHARACTER:
            DrawListCard();
            break;
        }
        inventoryViewer.SetShow(inventoryTypeShow);
    }
	
}
