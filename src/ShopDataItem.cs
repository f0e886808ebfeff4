/*
 * An item's shop data asset with its rarity, made from the asset menu.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "ScriptableObject/DataShopItem", fileName = "DataShopItem.asset")]
public class ShopDataItem : AbstractItemShop
{
    public Rarity theRarity;
}
