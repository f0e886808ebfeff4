using UnityEngine;

/// <summary>
/// A hero's card pieces; the card at a list position belongs to the hero at the same position.
/// </summary>
[CreateAssetMenu(menuName = "ScriptableObject/DataShopCard", fileName = "DataShopCard.asset")]
public class ShopDataCard : AbstractItemShop
{
    public Rarity theStartRarity;
}
