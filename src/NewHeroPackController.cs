/*
 * Grants new-hero pack contents after a store purchase. The bought id is matched against prefixed
 * names in StringHelper.listNewHeroPack, and the pack at the same index in listPacks gives gems
 * and newHeroCard pieces.
 */
using UnityEngine;
public class NewHeroPackController : MonoBehaviour
{
    public IDCards newHeroCard;
    [SerializeField]
    private NewPackData[] listPacks;

    private void BuyItem(string id)
    {
        InAppShop.instance.BuyProduct(id);
    }

    private void OnBoughtItem(string id)
    {
        string[] alls = StringHelper.listNewHeroPack;

        for (int i = 0; i< alls.Length; i++)
        {
            if (!string.Equals(id, $"com.rocket.battle.royal.{alls[i]}")) continue;
            NewPackData pack = listPacks[i];

            // Records the gem bonus under PlayerPrefManager id 10 and also adds it to the gem
            // balance.
            PlayerPrefManager.AddQuantity(10, pack.gemBonus);
            DataController.Instance.userController.AddGem(pack.gemBonus);
            DataController.Instance.userController.AddQuantityItem((int)newHeroCard, pack.cardAmount);
        }
    }
}

[CreateAssetMenu(menuName = "ScriptableObject/NewHeroPackData", fileName = "NewHeroData_1.asset")]
public class NewPackData : ScriptableObject
{
    public int gemBonus;
    public int cardAmount;
}
