using UnityEngine;

/// <summary>
/// Base of the shop's data assets: every item, card and hero has an id in the profile's item
/// space and a shown name.
/// </summary>
public class AbstractItemShop : ScriptableObject
{
    public int id;
    public string nameItem;
}
