/*
 * Shows one card as a tile, in the collection grid or in a deck slot. InitData reads the card's
 * level and rarity requirements, owned copies and unlock state and sets the avatar, mana sprite,
 * progress bar and fade. CardSelector fades tiles off and on as cards enter and leave the deck; a
 * click on an unlocked tile opens CardChooser with this tile's index and requirements.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class CardElement : MonoBehaviour
{
    public Card _card;
    
    [SerializeField] private Image Avatar,manacost,Filler;
    [SerializeField] private GameObject NotFoundText,LevelProcess;

    [SerializeField] private Text numberCard;

    private bool isUnlocked;

    public bool isInDeck;
    
    private int index;

    private CanvasGroup _canvansGroup;

    private int CardsRequire,CoinsRequire;
    
    System.Text.StringBuilder sb;

    public void Setindex(int _index)
    {
        index = _index;
    }
    private void Awake()
    {
        GetComponent<Button>().onClick.AddListener(OnClick);
        _canvansGroup = GetComponent<CanvasGroup>();
    }

    private void OnEnable()
    {
        if (_card == null)
            return;
    }

    public void InitData(Card card)
    {
        _card = card;
        // An empty deck slot is hidden and made non-interactive, and nothing else is set.
        if (isInDeck)
        {
            if (_card == null)
            {
                _canvansGroup.interactable = false;
                _canvansGroup.alpha = 0;
                return;
            }
        }
        // Requirements depend on the card's current level and rarity and are kept for the click to
        // hand to CardChooser.
        UpgraderElement require = GlobalDataManager.Instance.GetRequire(_card.Level(), _card._rareType);
        CardsRequire = require.CardRequire;
        CoinsRequire = require.CoinRequire;
        
        _canvansGroup.interactable = true;
        _canvansGroup.alpha = 1;

        numberCard.text = _card.numberCard() + "/" + CardsRequire;
        // Fill is copies over requirement: 3 of 10 gives 0.3. The cast keeps the division from
        // being integer.
        Filler.fillAmount = (float)_card.numberCard() / CardsRequire;
        Avatar.sprite = _card.PreviewIcon;
        
        isUnlocked = _card.IsUnlocked();
        manacost.sprite = GlobalDataManager.Instance.GetNumber(_card.ManaCost);

        if (isUnlocked)
        {
            NotFoundText.SetActive(false);
            LevelProcess.SetActive(true);
            _canvansGroup.alpha = 1f;
        }
        else
        {
            LevelProcess.SetActive(false);
            NotFoundText.SetActive(true);
            // Locked cards stay visible but dimmed to 0.4, with the progress bar swapped for
            // NotFoundText.
            _canvansGroup.alpha = 0.4f;
        }
    }

    public void OnFadeOff()
    {
        _canvansGroup.interactable = false;
        _canvansGroup.alpha = 0;
    }
    /// <summary>
    /// Only unlocked tiles come back; a locked tile faded off stays hidden and inert.
    /// </summary>
    public void OnFadeOn()
    {
        if (isUnlocked)
        {
            _canvansGroup.alpha = 1;
            _canvansGroup.interactable = true;
        }
    }

    void OnClick()
    {
        // Locked tiles ignore clicks, so CardChooser only opens for cards that are owned or
        // upgraded.
        if (!isUnlocked)
            return;
        CardChooser.instance.OnChoose(_card,transform,isInDeck,index,CardsRequire,CoinsRequire);
    }
}
