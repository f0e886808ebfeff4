/*
 * Builds and manages the deck screen: a grid of collection tiles, one per card in
 * GlobalDataManager.AllCard, and a fixed row of deck slots. Awake spawns one slot and one tile per
 * card and numbers the deck slots. Start sorts the grid, then loads the current group into the
 * deck. A card in the deck has its collection tile faded off. Adding, removing and switching decks
 * write into the current group and save it. The indexes set here are what CardChooser passes back.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class CardSelector : MonoBehaviour
{
    [SerializeField] private Transform CardCollectionSlotter, CardDeckSlotter,Slot;
    [SerializeField] private CardElement _cardElement;
    
    [SerializeField]
    private CardElement[] DeckCardList;
    
    private Transform[] _slotsCollector;
    
    private List<CardElement> _ElementList;

    [SerializeField]
    GameObject[] SwapDeckBtns;
    
    public SortType _typeSort;
    private GroupCard _currentGroup;

    private int TypeSortInt;
    [SerializeField]
    Text _SortText;

    private bool isChoosingCard;
    [SerializeField]
    GridLayoutGroup _GridCollection;
    
    [SerializeField]
    RectTransform _CollectionTransform;
    
    private Animation _anim;
    
    [SerializeField]
    private string On,Off;


    private void Awake()
    {
        isChoosingCard = false;
        _anim = GetComponent<Animation>();
        // The count of SortType names is the wrap point when SortListCard cycles the sort.
        TypeSortInt = Enum.GetNames(typeof(SortType)).Length;
        List<Card> AllCard = new List<Card>(GlobalDataManager.Instance.AllCard);

        _ElementList = new List<CardElement>();
        _slotsCollector = new Transform[AllCard.Count];
        
        //Spawm Slot

        for (int i = 0; i < AllCard.Count; i++)
        {
            // Slots are created first, since SortListCard parents the tiles into them in sorted
            // order.
            Transform slot = Slot.Spawn<Transform>();
            slot.transform.SetParent(CardCollectionSlotter,false);
            _slotsCollector[i] = slot.transform;
        }

        for (int i = 0; i < AllCard.Count; i++)
        {
            CardElement element = _cardElement.Spawn<CardElement>();
            element.InitData(AllCard[i]);
            element.Setindex(i);
            _ElementList.Add(element);
        }

        // A deck slot's index is its position in the group, which RemoveCardFromDeck clears.
        for (int i = 0; i < DeckCardList.Length; i++)
        {
            DeckCardList[i].Setindex(i);
        }
        
        ReScaleGrid();
    }

    void UpdateSkinDeckBtn(int j)
    {
        for (int i = 0; i < SwapDeckBtns.Length; i++)
        {
            if (i != j)
            {
                SwapDeckBtns[i].SetActive(false);
            }else
            {
                SwapDeckBtns[i].SetActive(true);
            }
        }
    }

    public bool isFullCardDeck()
    {
        for (int i = 0; i < DeckCardList.Length; i++)
        {
            if (DeckCardList[i]._card == null)
            {
                return false;
            }
        }

        return true;
    }

    private void Start()
    {
        // Sorting runs before the deck loads, so the deck fade-off is applied after tiles are
        // placed.
        SortListCard();
        UpdateDeckFromGlobal();
    }

    public void ChangeDeck(int i)
    {
        GlobalDataManager.Instance.currentGroup = i;
        UpdateDeckFromGlobal();
    }

    /// <summary>
    /// Every tile is faded on first and the deck's cards are then faded off, so a card left over
    /// from the previous deck returns to the grid.
    /// </summary>
    void UpdateDeckFromGlobal()
    {
        UpdateSkinDeckBtn(GlobalDataManager.Instance.currentGroup);
        _currentGroup = GlobalDataManager.Instance.GetCurrent();
        UpdateCardOnDeck();
        foreach (var element in _ElementList)
        {
            element.OnFadeOn();
        }
        UpdateCollection();
        
        GlobalDataManager.Instance.SaveDataGroupCard();
    }

    /// <summary>
    /// Reads one group entry per deck slot, so the group needs at least as many entries as
    /// DeckCardList has slots.
    /// </summary>
    void UpdateCardOnDeck()
    {
        for (int i = 0; i < DeckCardList.Length; i++)
        {
            Card c = _currentGroup.GroupsCard[i];
            DeckCardList[i].InitData(c);
        }
    }

    void UpdateCollection()
    {
        for (int i = 0; i < DeckCardList.Length; i++)
        {
            Card c = _currentGroup.GroupsCard[i];
            OffCardInCollector(c);
        }
    }

    /// <summary>
    /// Only the first tile holding the card is faded; null matches no tile that has a card.
    /// </summary>
    void OffCardInCollector(Card c)
    {
        for (int i = 0; i < _ElementList.Count; i++)
        {
            if(_ElementList[i]._card != c)
                continue;
            _ElementList[i].OnFadeOff();
            break;
        }
    }
    
    /// <summary>
    /// Fills the first empty deck slot; with none free, nothing changes and nothing is saved. index
    /// is the tile's position in _ElementList, kept current by SortListCard's Setindex.
    /// </summary>
    public void addCardToDeck(Card card,int index)
    {
        for (int i = 0; i < DeckCardList.Length; i++)
        {
            if (DeckCardList[i]._card != null)
                continue;
            _currentGroup.GroupsCard[i] = card;
            _ElementList[index].OnFadeOff();
            UpdateCardOnDeck();
            GlobalDataManager.Instance.SaveDataGroupCard();
            break;
        }
    }

    /// <summary>
    /// i is the deck slot index, not the tile index. The matching collection tile is faded back on.
    /// </summary>
    public void RemoveCardFromDeck(Card card, int i)
    {
        _currentGroup.GroupsCard[i] = null;
        UpdateCardOnDeck();
        for (int j = 0; j < _ElementList.Count; j++)
        {
            if(_ElementList[j]._card != card)
                continue;
            _ElementList[j].OnFadeOn();
            GlobalDataManager.Instance.SaveDataGroupCard();
            break;
        }
        
    }

    /// <summary>
    /// Each call first advances to the next sort type, wrapping to 0, then sorts. From ByRarity it
    /// moves to ByArena, which leaves the order unchanged.
    /// </summary>
    public void SortListCard()
    {
        int current = (int) _typeSort;
        current++;
        if (current >= TypeSortInt)
        {
            current = 0;
        }
        _typeSort = (SortType)current;
        
        switch (_typeSort)
        {
            case SortType.ByManaCost:
                _ElementList.Sort((p1, p2) =>
                {
                    Card u = p1._card;
                    Card e = p2._card;
                    // Unlocked cards come first: true.CompareTo(false) is 1, so a locked first
                    // card sorts after an unlocked second one.
                    int compareUnlock = e.IsUnlocked().CompareTo(u.IsUnlocked());
                    if (compareUnlock == 0)
                    {
                        return u.ManaCost.CompareTo(e.ManaCost);
                    }
                    
                    return compareUnlock;
                });
                break;
            case SortType.ByArena:
            

                break;
            case SortType.ByRarity:
                _ElementList.Sort((p1, p2) =>
                {

                    Card u = p1._card;
                    Card e = p2._card;
                    int compareUnlock = e.IsUnlocked().CompareTo(u.IsUnlocked());
                    if (compareUnlock == 0)
                    {
                        return (u._rareType).CompareTo(e._rareType);
                    }
                    
                    return compareUnlock;
                });
                break;
        }
        
        // Tiles are re-parented into the slots in list order and renumbered so indexes from
        // CardChooser match _ElementList.
        for (int i = 0; i < _ElementList.Count; i++)
        {
            _ElementList[i].transform.SetParent(_slotsCollector[i],false);
            _ElementList[i].Setindex(i);
        }
        
        switch (_typeSort)
        {
            case SortType.ByArena:
                _SortText.text = "By Arena";
                break;
            case SortType.ByManaCost:
                _SortText.text = "By Mana";
                break;
            case SortType.ByRarity:
                _SortText.text = "By Rarity";
                break;
        }
    }

    /// <summary>
    /// Grows the collection's height to fit its rows, with at least 3 rows. Example: 10 children at
    /// 4 per row give 2 full rows plus a partial one, so 3 rows; the height is 3 row pitches plus
    /// 100.
    /// </summary>
    void ReScaleGrid()
    {
        float Y = _GridCollection.cellSize.y + _GridCollection.spacing.y;

        int currentElements = _CollectionTransform.childCount;
        int count = _GridCollection.constraintCount;

        int row = currentElements / count + ((currentElements % count == 0) ? 0 : 1);
        if (row < 3)
        {
            row = 3;
        }

        _CollectionTransform.sizeDelta = new Vector2(_CollectionTransform.sizeDelta.x, Y * row + 100);
    }
    

    /// <summary>
    /// The flag stops the same clip from replaying while already on, or while already off for
    /// SwitchOff.
    /// </summary>
    public void SwitchOn()
    {
        if (isChoosingCard)
            return;
        isChoosingCard = true;
        _anim.Play(On);
    }

    public void SwitchOff()
    {
        if (!isChoosingCard)
            return;
        isChoosingCard = false;
        _anim.Play(Off);
    }
}

/// <summary>
/// Declaration order sets the cycle in SortListCard: ByRarity, ByArena, ByManaCost, then back.
/// </summary>
public enum SortType
{
    ByRarity,
    ByArena,
    ByManaCost
}
