using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The lobby's data: the player's profile, the shop content and the pictures, with the look-ups
/// the screens share. It starts the SDKs.
/// </summary>
public class DataController : MonoBehaviour
{
    public static DataController Instance;

    public ShopDataController shopdataController;
    public DataResouce dataResource;
    public ProfileUserController userController;

    /// <summary>
    /// Card pieces to get a hero's unit, by the start rarity of its card.
    /// </summary>
    [SerializeField]
    private int[] pieceToGetUnit;

    /// <summary>
    /// Coins per level to upgrade each skill slot.
    /// </summary>
    [SerializeField]
    private int[] baseCoinCostUpgradeSkill;

    private void Awake()
    {
        Instance = this;
        DataConfig.Build(shopdataController);
        userController = new ProfileUserController();
        Context.Init();
    }

    public Sprite GetAvatarHeroesByIDHeroes(int idHero)
    {
        return dataResource.listAvatarHero[DataConfig.HASH_ID_HEORES[idHero]];
    }

    public Sprite GetAvatarHeroesByIDCards(int idCard)
    {
        return dataResource.listAvatarHero[DataConfig.HASH_ID_CARDS[idCard]];
    }

    public Sprite GetItemAvatar(int idItem)
    {
        return dataResource.listAvatarItem[DataConfig.HASH_ID_ITEMS[idItem]];
    }

    public Sprite GetBaseItemAvatar(int id)
    {
        return dataResource.listSpriteBaseData[id];
    }

    public Sprite GetBoarderItemOrCard(int id, DataItemType type)
    {
        return dataResource.listBorderRarity[(int)RarityOf(id, type)];
    }

    public Sprite GetNewBoarderItemOrCard(int id, DataItemType type)
    {
        return dataResource.listNewBorderRarity[(int)RarityOf(id, type)];
    }

    private Rarity RarityOf(int id, DataItemType type)
    {
        if (type == DataItemType.CARD_PIECE)
            return shopdataController.listDataCards[DataConfig.HASH_ID_CARDS[id]].theStartRarity;
        return shopdataController.listDataItems[DataConfig.HASH_ID_ITEMS[id]].theRarity;
    }

    public Sprite GetSpriteCardRarityLevel(int levelRarity)
    {
        return dataResource.listCardRarityLevel[levelRarity];
    }

    public int IdHeroToIdCard(int idHero)
    {
        return shopdataController.listDataCards[DataConfig.HASH_ID_HEORES[idHero]].id;
    }

    public int GetNumberCardToGetUnit(int idHero)
    {
        return pieceToGetUnit[(int)shopdataController.listDataCards[DataConfig.HASH_ID_HEORES[idHero]].theStartRarity];
    }

    /// <summary>
    /// The highest chapter index that is open: a chapter opens once the last level of the one
    /// before has stars.
    /// </summary>
    public int GetCurrentChapter()
    {
        List<ChapterCampaign> chapters = shopdataController.listChapterCampaign;
        int current = 0;
        for (int i = 1; i < chapters.Count; i++)
        {
            List<LevelCampaign> levels = chapters[i - 1].listLevelsCampaign;
            if (userController.GetStarLevel(StringHelper.keyLevelId(levels[levels.Count - 1].id, LevelDifficult.NORMAL)) == 0)
                break;
            current = i;
        }
        return current;
    }

    public void UpdateCanvas(Camera cam)
    {
        foreach (Canvas canvas in FindObjectsOfType<Canvas>())
            canvas.worldCamera = cam;
    }

    /// <summary>
    /// A skill's bonus grows by a tenth of its base rate with each level above the first.
    /// </summary>
    public float GetRateBonusLevelSkill(int level)
    {
        return 1f + 0.1f * (level - 1);
    }

    public int GetBaseCoinCostToUpgradeSkill(int skillIndex)
    {
        return baseCoinCostUpgradeSkill[skillIndex];
    }
}
