/*
 * Runs a hero upgrade screen in Unity. Awake creates the star icons and five skill groups once,
 * wires the toggles and buttons, and sets up a horizontal snap scroller of hero cards. Callers
 * fill the scroller with AddCardToScroll, then push the selected hero through SetCharacterDetail,
 * SetHeroItemState and SetHeroSkillState, which read counts, sprites and costs from
 * DataController.Instance. Button presses and page changes go to EventBuildUpManager.instance,
 * which can move the scroller back through MoveToPage. listGroup is shared by all the setters and
 * only holds entries after Init has run.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;
using UnityEngine.Events;
using Sirenix.OdinInspector;
using UnityEngine.UI.Extensions;

public class UpgradeView : MonoBehaviour
{
    [Indent(1)]
    [Header("CharacterDetail")]
    public Image raceCharacter;
    [Indent(1)]
    public Image pieceFillAmount;
    [Indent(1)]
    public Text pieceShow;
    [Indent(1)]
    public Text nameCharacter;
    [Indent(1)]
    public Transform starParent;
    [SerializeField]
    [Indent(1)]
    private GameObject starObject;
    [Indent(1)]
    [SerializeField]
    private Button upgradeNFindBtn;
    [SerializeField]
    [Indent(1)]
    private Text upgradeNFindTxt;
    [SerializeField]
    [Indent(1)]
    private HeroesUpgradeDemo demoCharacter;
    [Indent(1)]
    [Header("Card Collector")]
    public HorizontalScrollSnap scrollRect;
    [SerializeField]
    [Indent(1)]
    private UpgradeCardElement cardElement;
    [Indent(1)]
    [SerializeField]
    private Transform content;
    [SerializeField]
    [Indent(1)]
    private GameObject nextBtn;
    [Indent(1)]
    [SerializeField]
    private GameObject prevBtn;

    /// <summary>
    /// Filled only by AddCardToScroll, in the order cards are added. PageScrollChange notifies
    /// every entry on each page change.
    /// </summary>
    [HideInInspector] public List<UpgradeCardElement> listCardElement = new List<UpgradeCardElement>();

    [Header("Character Status and Skill")]
    [SerializeField]
    [Indent(1)]
    private Toggle toggleStatus;
    [Indent(1)]
    [SerializeField]
    private Toggle toggleSkill;

    [Indent(1)]
    [SerializeField]
    private TextMeshProUGUI statusText;
    [Indent(1)]
    [SerializeField]
    private RectTransform statusRec;
    [SerializeField]
    private GameObject statusGameobject;
    [Indent(1)]
    [SerializeField]
    private RectTransform skillRec;

    [Indent(1)]
    [SerializeField]
    private ScrollRect scrollerInfor;

    [Indent(1)]
    [SerializeField]
    private Button powerUpBtn;
    [Indent(1)]
    [SerializeField]
    private GameObject skillDotObj;

    [SerializeField]
    [Space(10)]
    [Header("Skill")]
    [Indent(1)]
    private SkillGroup skillGroup;
    [Indent(1)]
    [SerializeField]
    private Transform skillGroupParent;

    private List<SkillGroup> listGroup = new List<SkillGroup>();

    [Header("Skill Upgrade")]
    [SerializeField]
    [Space(10)]
    [Indent(1)]
    private GameObject popUpSkill;
    [Indent(1)]
    [SerializeField]
    private Button powerUpgrade;

    void Awake()
    {
        Init();
    }

    private void Init()
    {
        //Init Star
        int i;
        // Three star icons are created here. SetCharacterDetail later shows the first `star`
        // children, so any star value of three or more shows all of them.
        for (i = 0; i < 3; i++)
        {
            GameObject starGameobject = Instantiate(starObject);
            starGameobject.transform.SetParent(starParent, false);
        }
        // Five skill groups are created, with indexes 0 to 4. SetHeroItemState and the item loop
        // in SetCharacterDetail index all five, while SetHeroSkillState fills only the first four.
        for (i = 0; i < 5; i++)
        {
            SkillGroup skillGroupi = Instantiate(skillGroup);
            skillGroupi.index = i;
            skillGroupi.transform.SetParent(skillGroupParent, false);
            listGroup.Add(skillGroupi);
            skillGroupi.init();
        }
        

        scrollRect.OnSelectionPageChangedEvent.AddListener(PageScrollChange);
        scrollRect.StartingScreen = 0;


        scrollRect.NextButton = nextBtn;
        scrollRect.PrevButton = prevBtn;
        scrollRect.UpdateButton();

        // One toggle value shows or hides both the status panel and the power-up button together.
        toggleStatus.onValueChanged.AddListener(statusGameobject.SetActive);
        toggleStatus.onValueChanged.AddListener(powerUpBtn.gameObject.SetActive);

        powerUpBtn.onClick.AddListener(OnClickPowerUpBtn);
        upgradeNFindBtn.onClick.AddListener(OnClickUpgradeAndFindBtn);
        toggleSkill.onValueChanged.AddListener(skillRec.gameObject.SetActive);
        toggleSkill.onValueChanged.AddListener(skillDotObj.SetActive);
        // Only toggleSkill drives SetToggle, so the status content comes back only when
        // toggleSkill reports false.
        toggleSkill.onValueChanged.AddListener(SetToggle);
        powerUpgrade.onClick.AddListener(OnClickSkillUpgrade);
        // Init toggle
        toggleStatus.isOn = true;
        toggleSkill.isOn = false;

        // EventBuildUpManager.instance has to exist by the time Awake runs, because this
        // subscription dereferences it.
        EventBuildUpManager.instance.delegateMoveToPage += MoveToPage;
    }

    public void ShowBonusUpgrade(AttributeCharacterShow bonus)
    {
        demoCharacter.ShowUpgrade(bonus);
    }

    /// <summary>
    /// i is passed to the card as its position. id goes through DataConfig.HASH_ID_HEORES to an
    /// index into listDataHeroes, and that hero's roleHero enum value selects the role sprite.
    /// </summary>
    public void AddCardToScroll(int i, int id)
    {
        UpgradeCardElement cardClone = Instantiate(cardElement);
        cardClone.transform.SetParent(content, false);
        scrollRect.AddChild(cardClone.gameObject);
        listCardElement.Add(cardClone);
        int indexData = DataConfig.HASH_ID_HEORES[id];
        ShopDataCharacter data = DataController.Instance.shopdataController.listDataHeroes[indexData];
        int role = (int)data.roleHero;
        Sprite roleSprite = DataController.Instance.dataResource.listRoleSprite[role];
        cardClone.SetUnChangableData(i, id, roleSprite);
    }

    public void SetCharacterAnim(ShopDataCharacter dataCharacter)
    {
        demoCharacter.Init((IDHeroes)dataCharacter.id);
    }

    public void SetColorUnlockerHero(bool isUnlocked)
    {
        demoCharacter.SetColorClear(isUnlocked);
    }
    public void SetCharacterDetail(ShopDataCharacter dataCharacter, int levelRarity, int level, int star
        , AttributeCharacterShow charDataBonus = null)
    {
        // Rarity 0 means the hero is not unlocked yet, so the piece target comes from
        // GetNumberCardToGetUnit instead of the evolution board. For example, 12 pieces against 20
        // required gives a fill of 0.6 and the label "Find".
        bool unlocked = levelRarity > 0;
        raceCharacter.sprite = DataController.Instance.dataResource.GetRaceHero((int)dataCharacter.raceHero);
        int pieceQuantity = DataController.Instance.userController.GetQuantityItem(
            DataController.Instance.IdHeroToIdCard(dataCharacter.id));
        int pieceRequire = levelRarity > 0 ? DataController.Instance.shopdataController.
            evolutionBoard.GetRequirePiece(levelRarity)
            : DataController.Instance.GetNumberCardToGetUnit(dataCharacter.id);
        pieceShow.text = string.Format(StringHelper.PERCENT_STRING, pieceQuantity, pieceRequire);
        pieceFillAmount.fillAmount = (float)pieceQuantity / pieceRequire;
        // At the top rarity the button is shown but cannot be pressed.
        if (levelRarity == UpgradeController.TopRarity)
        {
            upgradeNFindTxt.text = "LEGENDED";
            upgradeNFindBtn.interactable = false;
        }
        else
        {
            upgradeNFindBtn.interactable = true;
            // Below the target the label is "Find". At or above it, the label is "Get Unit" at
            // rarity 0 and "Evolve" at higher rarities.
            if (pieceQuantity < pieceRequire)
            {
                upgradeNFindTxt.text = "Find";
            }
            else
            {
                upgradeNFindTxt.text = levelRarity == 0 ? "Get Unit" : "Evolve";
            }

        }
        

        powerUpBtn.interactable = unlocked;
        powerUpgrade.interactable = unlocked;

        //character name
        nameCharacter.text = dataCharacter.nameItem;
        //character star
        int childs = starParent.childCount;
        int i;
        for (i = 0; i < childs; i++)
        {
            // With star 2 and three icons, icons 0 and 1 are shown and icon 2 is hidden.
            bool enable = i < star;
            starParent.GetChild(i).gameObject.SetActive(enable);
        }

        //skill active
        for (i = 0; i < listGroup.Count; i++)
        {
            // Orbs light for groups below `star`, but the skill flag compares against the star
            // icon count. With three icons, groups 0 to 2 get true and groups 3 and 4 get false
            // whatever the star value is.
            listGroup[i].SetOrbActive(i < star);
            listGroup[i].SetSkillActive(i < childs);
        }
        // When the caller passes no bonus, the stats are built from the base data at `level`.
        if (charDataBonus == null)
            charDataBonus = new AttributeCharacterShow(dataCharacter, level);
        // Uses s2ranger unless it is zero; in that case it falls back to s1Ranger.
        float range = charDataBonus.s2ranger == 0 ? charDataBonus.s1Ranger : charDataBonus.s2ranger;
        string combineText = string.Format(StringHelper.newStatusHero
            , charDataBonus.manaCost, range, dataCharacter.canAttackTypeCharacter
            , charDataBonus.s1Dame, charDataBonus.countDownSpawn
            , charDataBonus.s2Dame, charDataBonus.hp
            , charDataBonus.s3dame, charDataBonus.speed
            , charDataBonus.countDownUtil);
        statusText.text = combineText;

        // dataCharacter.listComboItem needs at least five entries.
        for (i = 0; i < 5; i++)
        {
            listGroup[i].SetItem(dataCharacter.listComboItem[i]);
        }
    }

    public void SetHeroItemState(HeroesInventory heroInventory)
    {
        for (int i = 0; i < 5; i++)
        {
            // Every group receives the same IndexApply() result along with its own combo state.
            listGroup[i].SetData(heroInventory.listComboSkillState[i]
                , heroInventory.IndexApply());

        }
    }

    /// <summary>
    /// skillLevel and dataShop both need at least four entries. Slots at or above `star` show
    /// "Locked" but still get a name and a cost.
    /// </summary>
    public void SetHeroSkillState(int HeroLvl, int star,int[] skillLevel, ParameterActiveSkill[] dataShop)
    {
        bool required = false;
        bool unlocked = false;
        float bonusSkill;
        string nameSkill;
        int coin;
        string quantityLevel;
        for (int i = 0; i < 4; i++)
        {
            required = i < star;
            // The bonus is the level rate multiplied by the slot parameter, printed with two
            // decimals.
            bonusSkill =
                DataController.Instance.GetRateBonusLevelSkill(skillLevel[i])
                * (dataShop[i].parameter);
            nameSkill = string.Format(StringHelper.SKILL_NAME, dataShop[i].idPassive, bonusSkill.ToString("F2"));
            // The cost grows linearly with level. For example, level 3 with a base cost of 100
            // gives 300.
            coin = skillLevel[i] * DataController.Instance.GetBaseCoinCostToUpgradeSkill(i);
            quantityLevel = required ? string.Format(StringHelper.LEVEL_AND_PRICE, skillLevel[i], coin) :
                "Locked";
            listGroup[i].SetDataSkill(nameSkill, quantityLevel, coin);

            // The button is enabled for a slot within `star` when the level is below MaxSkillLevel
            // or below HeroLvl. Either condition on its own is enough.
            unlocked = (skillLevel[i] < UpgradeController.MaxSkillLevel || skillLevel[i] < HeroLvl)&&required;
            listGroup[i].SetBtnUpgradeActive(unlocked);
        }
    }
    private void PageScrollChange(int pageNo)
    {
        // The manager is told first, and then every card gets the new page number.
        EventBuildUpManager.instance.OnPageChange(pageNo);
        for (int i = 0; i < listCardElement.Count; i++)
        {
            listCardElement[i].OnPageChanged(pageNo);
        }
    }

    private void MoveToPage(int pageNo)
    {
        // Reached through the manager's delegateMoveToPage, which lets outside code jump the
        // scroller to a page.
        scrollRect.GoToScreen(pageNo);
    }

    private void SetToggle(bool isToggleSkill)
    {
        if(isToggleSkill)
        {
            scrollerInfor.content = skillRec;
            return;
        }
        // Any false value, including the one sent at start, points the info scroller back at the
        // status panel.
        scrollerInfor.content = statusRec;
    }

    /// <summary>
    /// These three handlers pass no data; the manager receives only the fact that a click happened.
    /// </summary>
    private void OnClickPowerUpBtn()
    {
        EventBuildUpManager.instance.OnClickPowerUpButton();
    }

    private void OnClickUpgradeAndFindBtn()
    {
        EventBuildUpManager.instance.OnClickUpgradeAndFind();
    }

    private void OnClickSkillUpgrade()
    {
        EventBuildUpManager.instance.OnClickSkillUpgrade();
    }

    public void OpenSkillUpgradePopUp()
    {
        // This only opens the popup; nothing in this class hides it again.
        popUpSkill.SetActive(true);
    }
}
