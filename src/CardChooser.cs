/*
 * Drives the pop-up panel for a tapped card tile, offering Use or Remove, Upgrade or Info.
 * OnChoose shows the panel, parents it under the collection or the deck, and sets the buttons from
 * the card's copy count and requirements. While open, Update keeps it on the tapped tile, and any
 * click outside _rec closes it through OnUnChoose. Use and Remove call into CardSelector; Upgrade
 * spends coins and copies, then refreshes the tile.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class CardChooser : MonoBehaviour
{
    public static CardChooser instance;

    private Vector3 InitPos;
    
    [SerializeField]private Image ManaCost;
    [SerializeField]private Image Avatar;
    [SerializeField]
    GameObject UseBtn;
    [SerializeField]
    GameObject InforBtn;
    [SerializeField]
    GameObject UpgradeBtn;

    [SerializeField]
    Text UpgradeText;
    [SerializeField]
    Text UseText;

    private Card _currentCard;
    private CardSelector _cardSelector;
    private bool _isInDeck;
    private int _index;
    [SerializeField] private RectTransform _rec;

    private CanvasGroup _groupCanvas;

    private bool ischoosing;

    private Transform FollowPos;
    [SerializeField] private RectTransform CollectionTrans, DeckTrans,DeckRecMask,ScrollCollectionCard;

    private int coinRequire;
    private int CardRequire;
    private void Awake()
    {
        _groupCanvas = GetComponent<CanvasGroup>();
        instance = this;
        _cardSelector = FindObjectOfType<CardSelector>();
        UseBtn.GetComponent<Button>().onClick.AddListener(OnClickUseBtn);
        InforBtn.GetComponent<Button>().onClick.AddListener(OnClickInforBtn);
        UpgradeBtn.GetComponent<Button>().onClick.AddListener(OnClickUpgradeBtn);
        InitPos = transform.position;
    }

    private void Update()
    {
        if (ischoosing && FollowPos!=null)
        {
            transform.position = FollowPos.position;

        }
        // A click inside the panel's rect is left to its buttons; a click anywhere else hides it.
        if (Input.GetMouseButtonDown(0) &&
            !RectTransformUtility.RectangleContainsScreenPoint(_rec, Input.mousePosition,null))
        {
            OnUnChoose();
        }
    }

    /// <summary>
    /// Scrolls the collection so the chosen tile sits inside the deck mask with 10 units spare
    /// above and 120 below. Example: mask centre 500, height 400 gives bounds 700 and 300; a tile
    /// whose top is 720 fails the upper check and the scroll moves down by 20 + 10 = 30.
    /// </summary>
    void CheckPosCard()
    {
        float checkCenterPointDeck = DeckRecMask.position.y;
        float checkSize = DeckRecMask.sizeDelta.y/2;

        float CheckDeckUp = checkCenterPointDeck + checkSize;
        float CheckDeckDown = checkCenterPointDeck - checkSize;
        
        RectTransform rec = FollowPos.GetComponent<RectTransform>();
        checkCenterPointDeck = rec.position.y;
        checkSize = rec.sizeDelta.y / 2;

        float CheckCardDeckUp = checkCenterPointDeck + checkSize;
        float CheckCardDeckDown = checkCenterPointDeck - checkSize;

        if (CheckCardDeckUp + 10f < CheckDeckUp && CheckCardDeckDown - 120f > CheckDeckDown)
        {
            return;
        }

        Vector3 middleCenterPoint = ScrollCollectionCard.position;

        if (CheckCardDeckUp + 10f > CheckDeckUp)
        {
            ScrollCollectionCard.position = new Vector3(middleCenterPoint.x,
                middleCenterPoint.y - (CheckCardDeckUp - CheckDeckUp) - 10, middleCenterPoint.z);
        }else if (CheckCardDeckDown - 120f < CheckDeckDown)
        {
            ScrollCollectionCard.position = new Vector3(middleCenterPoint.x,
                middleCenterPoint.y + (CheckDeckDown- CheckCardDeckDown) + 120, middleCenterPoint.z);
        }
    }
    

    public void OnChoose(Card _card,Transform Pos,bool isInDeck,int index,int _cardRequire,int _coinRequire =0)
    {
        ischoosing = true;
        
        _groupCanvas.alpha = 1;
        _groupCanvas.interactable = true;
        _groupCanvas.blocksRaycasts = true;
        
        _isInDeck = isInDeck;
        
        
        coinRequire = _coinRequire;
        CardRequire = _cardRequire;

        UpgradeText.text = coinRequire.ToString();
        
        _index = index;
        FollowPos = Pos;
        _currentCard = _card;
        Avatar.sprite = _currentCard.PreviewIcon;
        ManaCost.sprite = GlobalDataManager.Instance.GetNumber(_currentCard.ManaCost);
        UpdateStateUpgrade();
        // A collection card can't be used while every deck slot is filled, so Use is hidden then.
        if (!_isInDeck && _cardSelector.isFullCardDeck())
        {
            UseBtn.SetActive(false);
        }
        else
        {
            UseBtn.SetActive(true);
        }

        if (!isInDeck)
        {
            transform.SetParent(CollectionTrans,false);
            _cardSelector.SwitchOn();
            // Runs after FollowPos is set, since it measures the tapped tile.
            CheckPosCard();

        }
        else
        {
            transform.SetParent(DeckTrans,false);
        }
        UseText.text =  isInDeck ? "Remove" : "Use";
        
    }

    void OnClickUseBtn()
    {
        if (!_isInDeck)
        {
            _cardSelector.addCardToDeck(_currentCard, _index);
            _cardSelector.SwitchOff();
        }
        else
        {
            _cardSelector.RemoveCardFromDeck(_currentCard,_index);
        }
        OnUnChoose();
    }

    /// <summary>
    /// The guard makes repeated calls harmless, as Update calls this on every outside click.
    /// </summary>
    public void OnUnChoose()
    {
        if (!ischoosing)
            return;
        ischoosing = false;
        FollowPos = null;
            _groupCanvas.alpha = 0;
            _groupCanvas.interactable = false;
            _groupCanvas.blocksRaycasts = false;
        
        transform.position = InitPos;
    }

    void UpdateStateUpgrade()
    {
        // Upgrade replaces Info once the owned copies reach the requirement the tile passed in.
        bool isCanUpgrade = _currentCard.numberCard() >= CardRequire;
        InforBtn.SetActive(!isCanUpgrade);
        UpgradeBtn.SetActive(isCanUpgrade);
    }

    void OnClickInforBtn()
    {
        
    }

    void OnClickUpgradeBtn()
    {
        // Too few coins leaves the panel open and changes nothing.
        if (Constant.GetInt(USER_DATA.USER_DATA_COINS) < coinRequire)
        {
            return;
        }
        
        // The level rises first, so the tile's refresh below looks up the requirement for the new
        // level.
        _currentCard.UpgradeLevel();
        _currentCard.AddCard(-CardRequire);
        Constant.AddInt(USER_DATA.USER_DATA_COINS, -coinRequire);
        // The tile re-reads its card so it shows, and next asks, the new level's requirement.
        FollowPos.GetComponent<CardElement>().InitData(_currentCard);
        OnUnChoose();
    }
}


/// <summary>
/// Selects which fields a card shows; spell cards hide their character data.
/// </summary>
public enum TypeCard{
    Character,
    Spell
}
