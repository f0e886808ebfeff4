using Spine.Unity;
using UnityEngine;

/// <summary>
/// The sprites and skeletons the lobby shows. Hero, card and item pictures follow the order of
/// the shop lists; frames follow Rarity; base data sprites follow BaseDataUserID.
/// </summary>
[System.Serializable]
public class DataResouce
{
    public Sprite[] listSpriteBaseData;
    public Sprite[] listAvatarHero;
    public Sprite[] listAvatarItem;
    public Sprite[] listBorderRarity;
    public Sprite[] listNewBorderRarity;
    public Sprite[] listOldOutterRarity;
    public Sprite[] listCardRarityLevel;
    public Sprite[] listRaceSprite;
    public Sprite[] listRoleSprite;
    public Sprite[] listImageChest;
    public Sprite[] listIconGem;
    public Sprite[] listIconDailyQuest;
    public Sprite[] listIconProcessQuest;
    public SkeletonDataAsset[] listDataSkeletonHero;
    public DataAniCharacter[] listAniCharacter;

    public Sprite GetRaceHero(int race)
    {
        return listRaceSprite[race];
    }
}
