/*
 * Build turns each shop list into a map from item id to list index, so callers can find the
 * record, or the sprite at the same position in a parallel array, by id.
 */
using System.Collections.Generic;

/// <summary>
/// Id to list position of the loaded heroes, items and cards.
/// </summary>
public static class DataConfig
{
    public static Dictionary<int, int> HASH_ID_HEORES = new Dictionary<int, int>();
    public static Dictionary<int, int> HASH_ID_ITEMS = new Dictionary<int, int>();
    public static Dictionary<int, int> HASH_ID_CARDS = new Dictionary<int, int>();

    public static void Build(ShopDataController shop)
    {
        HASH_ID_HEORES = Positions(shop.listDataHeroes);
        HASH_ID_ITEMS = Positions(shop.listDataItems);
        HASH_ID_CARDS = Positions(shop.listDataCards);
    }

    private static Dictionary<int, int> Positions<T>(List<T> list) where T : AbstractItemShop
    {
        Dictionary<int, int> positions = new Dictionary<int, int>();
        for (int i = 0; i < list.Count; i++)
            positions[list[i].id] = i;
        return positions;
    }
}
