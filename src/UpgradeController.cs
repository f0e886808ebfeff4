/*
 * Runs the hero upgrade screen. Start adds one scroll card per entry of the shop's hero list,
 * using the list index as the page number, hands ShowHero, PowerUp, UpgradeAndFind and
 * SkillUpgrade to EventBuildUpManager as its delegates, then asks the manager to move to page 0.
 * currentPage picks the entry that CurrentData and the three actions work on. Each action checks
 * coins or card pieces and, when there are enough, takes them, updates the hero through the
 * profile and redraws the page with ShowHero. SkillUpgrade acts on whatever skill index
 * OnClickSkillGroup stored last.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The hero upgrade screen's controller: lists every hero in the scroll, shows the hero of the
/// current page, and applies power up, get unit or evolve, and skill upgrades.
/// </summary>
public class UpgradeController : MonoBehaviour
{
    public const int TopRarity = 5;
    /// <summary>
    /// A skill rises freely while below this level; past it, CanUpgradeSkill lets it rise only
    /// while it stays under the hero's own level.
    /// </summary>
    public const int MaxSkillLevel = 10;

    private UpgradeView upgradeView;
    private int currentPage;
    /// <summary>
    /// Set only by OnClickSkillGroup; until then it is 0, so SkillUpgrade would act on the first
    /// skill.
    /// </summary>
    private int selectedSkill;

    private void Start()
    {
        upgradeView = GetComponent<UpgradeView>();
        List<ShopDataCharacter> heroes = DataController.Instance.shopdataController.listDataHeroes;
        for (int i = 0; i < heroes.Count; i++)
            upgradeView.AddCardToScroll(i, heroes[i].id);
        // These assignments replace any handler already set on the manager.
        EventBuildUpManager.instance.delegatePageChange = ShowHero;
        EventBuildUpManager.instance.delegatePowerUp = PowerUp;
        EventBuildUpManager.instance.delegateUpgradeAndFind = UpgradeAndFind;
        EventBuildUpManager.instance.delegateSkillUpgrade = SkillUpgrade;
        EventBuildUpManager.instance.delegateMoveToPage(0);
    }

    private ShopDataCharacter CurrentData
    {
        get { return DataController.Instance.shopdataController.listDataHeroes[currentPage]; }
    }

    /// <summary>
    /// Coins to raise an owned hero by one level.
    /// </summary>
    public static int PowerUpCost(ShopDataCharacter data, HeroesInventory hero)
    {
        // Grows linearly with level: a base of 100 at level 3 costs 300. hero must be owned, since
        // its level is read.
        return data.baseCoinPowerUp * hero.level;
    }

    /// <summary>
    /// Card pieces to evolve an owned hero, or to get the unit of one not owned.
    /// </summary>
    public static int PieceRequire(int idHero, HeroesInventory hero)
    {
        DataController data = DataController.Instance;
        return hero != null ? data.shopdataController.evolutionBoard.GetRequirePiece(hero.levelRarity) : data.GetNumberCardToGetUnit(idHero);
    }

    public static bool CanUpgradeSkill(HeroesInventory hero, int skill)
    {
        int level = hero.skillLevel[skill];
        // skill must index skillLevel, because it is read before the rarity test. Only skills
        // below levelRarity are open. For example, hero level 15 with the skill at 12 passes (12 <
        // 15), and hero level 5 with the skill at 7 passes (7 < 10).
        return skill < hero.levelRarity && (level < MaxSkillLevel || level < hero.level);
    }

    private void ShowHero(int page)
    {
        currentPage = page;
        ShopDataCharacter data = CurrentData;
        HeroesInventory hero = DataController.Instance.userController.GetHeroInventory(data.id);
        // An unowned hero is drawn from a fresh HeroesInventory holding only its id, which is not
        // saved here.
        HeroesInventory shown = hero ?? new HeroesInventory { id = data.id };
        upgradeView.SetCharacterAnim(data);
        upgradeView.SetColorUnlockerHero(hero != null);
        upgradeView.SetCharacterDetail(data, shown.levelRarity, shown.level, shown.levelRarity, new AttributeCharacterShow(data, shown.level));
        upgradeView.SetHeroItemState(shown);
        upgradeView.SetHeroSkillState(shown.level, shown.levelRarity, shown.skillLevel, data.listBonousActiveSkills);
    }

    private void PowerUp()
    {
        ProfileUserController profile = DataController.Instance.userController;
        HeroesInventory hero = profile.GetHeroInventory(CurrentData.id);
        int cost = PowerUpCost(CurrentData, hero);
        if (profile.coin < cost)
        {
            PopUpManager.instance.AskForExchangeCoin();
            return;
        }
        profile.AddCoin(-cost);
        hero.level++;
        profile.SaveHero(hero);
        ShowHero(currentPage);
        upgradeView.ShowBonusUpgrade(new AttributeCharacterShow(CurrentData, hero.level));
    }

    private void UpgradeAndFind()
    {
        ProfileUserController profile = DataController.Instance.userController;
        int idHero = CurrentData.id;
        HeroesInventory hero = profile.GetHeroInventory(idHero);
        int idCard = DataController.Instance.IdHeroToIdCard(idHero);
        int pieces = profile.GetQuantityItem(idCard);
        int require = PieceRequire(idHero, hero);
        if (pieces < require)
        {
            // With 20 required and 15 held, this asks for 5 more; nothing is taken.
            PopUpManager.instance.ShowComfirm("Find", string.Format("You need {0} more pieces of {1}.", require - pieces, CurrentData.nameItem));
            return;
        }
        profile.AddQuantityItem(idCard, -require);
        if (hero == null)
        {
            profile.UnlockHero(idHero);
            GameMannager.IsHasNewHero = true;
        }
        else
        {
            // A higher rarity also opens one more skill, since CanUpgradeSkill allows skills below
            // levelRarity.
            hero.levelRarity++;
            profile.SaveHero(hero);
        }
        ShowHero(currentPage);
    }

    public void OnClickSkillGroup(int skill)
    {
        selectedSkill = skill;
        upgradeView.OpenSkillUpgradePopUp();
    }

    private void SkillUpgrade()
    {
        ProfileUserController profile = DataController.Instance.userController;
        HeroesInventory hero = profile.GetHeroInventory(CurrentData.id);
        // The cost is the skill's current level times its base: level 4 on a base of 50 costs 200.
        int cost = hero.skillLevel[selectedSkill] * DataController.Instance.GetBaseCoinCostToUpgradeSkill(selectedSkill);
        // Returns without a message, unlike PowerUp, which offers a coin exchange.
        if (!CanUpgradeSkill(hero, selectedSkill) || profile.coin < cost)
            return;
        profile.AddCoin(-cost);
        hero.skillLevel[selectedSkill]++;
        profile.SaveHero(hero);
        ShowHero(currentPage);
    }
}
