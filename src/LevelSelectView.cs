/*
 * Drives the chapter map and the chapter book. InitChapter places one marker per chapter, InitData
 * builds pooled level and reward elements and wires the buttons and toggles, and ShowChapterLevels
 * fills the book for one chapter. Clicks are forwarded to EventMainMenuManager, and the controller
 * answers by calling ShowChapterLevels, ShowLevelInformation and the button setters.
 * ShowLevelInformation also sends the shown level id back through the event manager and stores its
 * reward in GameMannager.currentLevelReward, so the level whose details were shown last is the one
 * Play and Raid use.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectView : MonoBehaviour
{

    #region book panel element

    [Header("Book Panel")]
    [SerializeField] GameObject bookObj;
    [SerializeField] Button previousBtn;
    [SerializeField] Button nextBtn;
    [SerializeField] Image levelImage;
    [SerializeField] Button playBtn;
    [SerializeField] Text chapterName;
    [SerializeField] Image storyImg;
    [SerializeField] Text storyText;
    [SerializeField] Text coinReward;
    [SerializeField] Text expReward;
    [SerializeField] Text gemReward;
    [SerializeField] GameObject objectGem;
    [SerializeField] Transform earthObj;
    [SerializeField] Transform chapterPanel;
    [SerializeField] Transform levelPanel;
    [SerializeField] Transform rewardPanel;
    [SerializeField] GameObject glowFocus;
    [SerializeField] ChapterElement chapterElement;
    [SerializeField] RewardElement rewardElement;
    [SerializeField] LevelElement levelElement;
    [SerializeField] Toggle toggElite;
    [SerializeField] Toggle toggNormal;
    [SerializeField] Camera cam;
    [SerializeField] Button btnRaid;

    #endregion

    /// <summary>
    /// Tint for an unselected difficulty toggle. The selected toggle is white and scaled by
    /// highLightScale.
    /// </summary>
    Color fadedColor = new Color(0.25f, 0.25f, 0.25f, 1f);

    [HideInInspector] public List<ChapterElement> listChapter = new List<ChapterElement>();
    [HideInInspector] public List<LevelElement> listLevels = new List<LevelElement>();
    [HideInInspector] public List<RewardElement> listRewards = new List<RewardElement>();

    string chapterNameString = "Chapter {0} {1}";
    string stringNameLevel = "Stage {0} - {1}";

    Vector3 normalScale = Vector3.one;
    Vector3 highLightScale = new Vector3(1.1f, 1.1f, 1.1f);

    private void OnEnable()
    {
        earthObj.Rotate(Vector3.zero);
    }

    /// <summary>
    /// Hiding the book on disable means the screen reopens on the chapter map.
    /// </summary>
    private void OnDisable()
    {
        bookObj.SetActive(false);
    }

    public void InitData()
    {
        InitLevel();
        InitReward();
        nextBtn.onClick.AddListener(OnClickNext);
        playBtn.onClick.AddListener(OnClickPlayBtn);
        previousBtn.onClick.AddListener(OnClickPrev);

        toggNormal.onValueChanged.AddListener(OnClickToggleNormal);
        toggElite.onValueChanged.AddListener(OnClickToggleElite);
        btnRaid.onClick.AddListener(OnClickRaidButton);
        // This is set after the listeners are added, so if the toggle was off, the change raises
        // OnClickToggleNormal and forwards the Normal choice. Elite starts tinted as unselected.
        toggNormal.isOn = true;
        toggElite.image.color = fadedColor;
    }

    public void UpdateCamera()
    {
        DataController.Instance.UpdateCanvas(cam);
    }

    /// <summary>
    /// Marker i is parented under child i of chapterPanel, so that panel needs at least one child
    /// per chapter. The markers keep the chapter list's order for SetDataChapter.
    /// </summary>
    public void InitChapter(List<ChapterCampaign> listChapter)
    {
        for (int i = 0; i < listChapter.Count; i++)
        {
            ChapterElement chapter = Instantiate(chapterElement);
            chapter.transform.SetParent(chapterPanel.GetChild(i), false);
            chapter.transform.localPosition = Vector3.zero;
            chapter.rotateToCenter(chapterPanel);
            this.listChapter.Add(chapter);
        }
    }

    public void InitLevel()
    {
        // Starts with 20 hidden level elements. FitAmountListLevel adds more when a chapter shows
        // more levels.
        for (int i = 0; i < 20; i++)
        {
            LevelElement level = Instantiate(levelElement);
            level.transform.SetParent(levelPanel, false);
            listLevels.Add(level);
            level.gameObject.SetActive(false);
        }
    }

    public void InitReward()
    {
        for (int i = 0; i < 20; i++)
        {
            RewardElement reward = Instantiate(rewardElement);
            reward.transform.SetParent(rewardPanel, false);
            listRewards.Add(reward);
            reward.gameObject.SetActive(false);
        }
    }

    public void SetDataChapter(int index, int id, bool isOpenned)
    {
        listChapter[index].SetData(id, isOpenned);
    }

    public void ShowTheBook()
    {
        bookObj.SetActive(true);
    }

    /// <summary>
    /// Only the first listStar.Count levels are shown, and the last of them gets the focus glow and
    /// the details panel. Labels use the one-based chapter and level positions, so the third level
    /// of the second chapter reads "Stage 2 - 3".
    /// </summary>
    public void ShowChapterLevels(int indexChapter, ChapterCampaign chapter, List<int> listStar, LevelDifficult levelDiff)
    {

        ClearAllLevel();
        chapterName.text = string.Format(chapterNameString, indexChapter + 1,  chapter.nameChapter);
        StoryLevelCampaign story = chapter.story;
        storyImg.sprite = story.imageCampaign;
        storyText.text = story.stringStory;
        if (listStar.Count > listLevels.Count)
        {
            FitAmountListLevel(listStar.Count);
        }

        if (listStar.Count > 0)
        {
            for (int i = 0; i < listStar.Count; i++)
            {
                LevelCampaign level = chapter.listLevelsCampaign[i];
                RewardCampaign rewarder = level.GetReward(levelDiff);
                bool isFirstTimePlay = DataController.Instance.userController.GetStarLevel(StringHelper.keyLevelId(level.id, levelDiff)) == 0;
                bool isGot3Star = DataController.Instance.userController.GetStarLevel(StringHelper.keyLevelId(level.id, levelDiff)) == 3;
                listLevels[i].SetData(string.Format(stringNameLevel, indexChapter + 1, i+1), level.id, rewarder.quantityExp, listStar[i]);
                if (i == listStar.Count - 1)
                {
                    ShowLevelInformation(level.id, level.GetReward(levelDiff), isGot3Star, isFirstTimePlay);
                    FocusTo(i);
                }
            }
        }

        bool isPassedFirstChapter = false;
        
        // Elite counts as reached when this is chapter 1, or when the level whose id is one less
        // than this chapter's first level has an Elite star.
        if(chapter.idChaper ==1)
        {
            isPassedFirstChapter = true;
        }else
        {
            if (DataController.Instance.userController.GetStarLevel(StringHelper.keyLevelId(chapter.listLevelsCampaign[0].id-1,LevelDifficult.ELITE)) > 0)
            {
                isPassedFirstChapter = true;
            }
        }

        // && binds tighter than ||, so the Elite toggle is hidden before that point, or on Normal
        // while at most one level is shown. With Elite reached on Normal, stars 3, 0 give two
        // entries and Elite shows, while stars 0 alone hide it.
        bool isOpen = !isPassedFirstChapter
            || levelDiff == LevelDifficult.NORMAL && listStar.Count <= 1;
        toggElite.gameObject.SetActive(!isOpen);
    }

    /// <summary>
    /// Adds only the difference, so a pool of 20 asked for 23 gets 3 more hidden elements.
    /// </summary>
    void FitAmountListLevel(int newArray)
    {
        int amountToAdd = newArray - listLevels.Count;
        for (int i = 0; i < amountToAdd; i++)
        {
            LevelElement level = Instantiate(levelElement);
            level.transform.SetParent(levelPanel, false);
            listLevels.Add(level);
            level.gameObject.SetActive(false);
        }
    }

    void FitAmountReward(int newArray)
    {
        int amountToAdd = newArray - listRewards.Count;
        for (int i = 0; i < amountToAdd; i++)
        {
            RewardElement reward = Instantiate(rewardElement);
            reward.transform.SetParent(rewardPanel, false);
            listRewards.Add(reward);
            reward.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Also hides the focus glow, which FocusTo shows again.
    /// </summary>
    void ClearAllLevel()
    {
        glowFocus.SetActive(false);
        for (int i = 0; i < listLevels.Count; i++)
        {
            if (!listLevels[i].gameObject.activeSelf) continue;
            listLevels[i].gameObject.SetActive(false);
        }
    }

    void ClearAllReward()
    {
        for (int i = 0; i < listRewards.Count; i++)
        {
            if (!listRewards[i].gameObject.activeSelf) continue;
            listRewards[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Reward slots list items first and cards after, so with 2 items and 3 cards, slot 2 shows
    /// card 0. The gem count is visible only on a first play, and the raid button only at three
    /// stars.
    /// </summary>
    public void ShowLevelInformation(int id, RewardCampaign rewarder, bool isGot3Star, bool isFirstTimePlay)
    {
        ClearAllReward();

        expReward.DOText(rewarder.quantityExp.ToString(), 0.2f, true, ScrambleMode.Numerals);
        coinReward.DOText(rewarder.quantityCoin.ToString(), 0.2f, true, ScrambleMode.Numerals);
        gemReward.text = rewarder.quantityDiamond.ToString();
        objectGem.SetActive(isFirstTimePlay);

        int totalReward = rewarder.listCards.Count + rewarder.listItems.Count;
        if (totalReward > listRewards.Count)
        {
            FitAmountReward(totalReward);

        }

        int i = 0;
        Sprite tempAvatarSprite = null;
        Sprite tempBounderSprite = null;
        if (totalReward > 0)
        {
            for (i = 0; i < totalReward; i++)
            {
                if (i < rewarder.listItems.Count)
                {
                    int idItem = rewarder.listItems[i].id;
                    tempAvatarSprite = DataController.Instance.GetItemAvatar(idItem);
                    listRewards[i].SetDataItem(tempAvatarSprite);
                    tempBounderSprite = DataController.Instance.GetBoarderItemOrCard(idItem, DataItemType.EQUIPMENT);
                    listRewards[i].SetBounder(tempBounderSprite);
                }
                else
                {
                    int idCard = rewarder.listCards[i - rewarder.listItems.Count].id;
                    tempAvatarSprite = DataController.Instance.GetAvatarHeroesByIDCards(idCard);
                    listRewards[i].SetDataCard(tempAvatarSprite);
                    tempBounderSprite = DataController.Instance.GetBoarderItemOrCard(idCard, DataItemType.CARD_PIECE);
                    listRewards[i].SetBounder(tempBounderSprite);
                }
            }
        }
        btnRaid.gameObject.SetActive(isGot3Star);
        // Routes the id to the controller's SetCurrentId. The reward stored next sets the stamina
        // cost and payout for Play and Raid.
        EventMainMenuManager.instance.SetCurrentIdLevel(id);
        GameMannager.currentLevelReward = rewarder;
    }

    /// <summary>
    /// Reparenting without keeping world position places the glow at its local offset on the chosen
    /// level element.
    /// </summary>
    public void FocusTo(int index)
    {
        glowFocus.transform.SetParent(listLevels[index].transform, false);
        glowFocus.SetActive(true);

    }
    public void SetPrevBtnInteractive(bool isInteractive)
    {
        previousBtn.gameObject.SetActive(isInteractive);
    }

    public void SetNextBtnInteractive(bool isInteractive)
    {
        nextBtn.gameObject.SetActive(isInteractive);
    }

    public void OnClickRaidButton()
    {
        EventMainMenuManager.instance.OnClickRaidButton();
    }

    void OnClickNext()
    {
        EventMainMenuManager.instance.OnLevelSelectClickNext();
    }
    void OnClickPrev()
    {
        EventMainMenuManager.instance.delegateOnLevelSelectClickPrev();
    }

    void OnClickPlayBtn()
    {
        EventMainMenuManager.instance.OnClickReadyBtn();
    }

    void OnClickToggleNormal(bool isNormal)
    {
        EventMainMenuManager.instance.ClickedToggleNormal(isNormal);
        // Each toggle styles itself from its own value. When switching, the one turned on grows
        // and turns white while the other shrinks and fades.
        toggNormal.transform.localScale = isNormal ? highLightScale : normalScale;
        toggNormal.image.color = isNormal ? Color.white : fadedColor;

    }

    void OnClickToggleElite(bool isElite)
    {
        EventMainMenuManager.instance.ClickedToggleElite(isElite);
        toggElite.transform.localScale = isElite ? highLightScale : normalScale;
        toggElite.image.color = isElite ? Color.white : fadedColor;
    }
}
