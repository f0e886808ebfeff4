/*
 * Coordinates the battle deck screen. It reads the current hero crew from the user profile, has
 * BattleDeckView build the hero slots and six preview characters, and passes card selection,
 * removal and preview clicks to the view together with that crew. Switching decks through the
 * build-up event manager changes the profile's CurrentGroup and reloads the crew. Saves go to the
 * profile's group data. Init runs once from Start, and after that OnEnable only refreshes the
 * slots and the deck.
 */
using UnityEngine;
using UnityEngine.UI;

public class BattleDeckController : MonoBehaviour
{
    BattleDeckView battleView ;
    SortType typeSort ;
    int typeSortCounter ;
    
    HeroCrew currentHeroCrew;
    
    bool isInited = false ;

    void Start()
    {
        Init();
    }

    void Init()
    {
        GetCurrentDeck();
        // typeSortCounter holds the number of names defined in SortType.
        typeSortCounter = System.Enum.GetNames(typeof(SortType)).Length;
        battleView = GetComponent<BattleDeckView>();
        ProfileUserController controller = DataController.Instance.userController;
        
        battleView.SpawnSlot(DataController.Instance.userController.listHeroes);
        battleView.SpawnDemoCharacter(6);

        // Plain assignment replaces any earlier deck-change handler, while the save handler below
        // is added with += alongside others.
        EventBuildUpManager.instance.delegateChangeDeck = ChangeDeck;
        battleView.UpdateDeckFromGlobal(currentHeroCrew);
        battleView.UpdateSwapCrewButton(controller.CurrentGroup);
        EventBuildUpManager.instance.delegateSave +=OnSave;
        isInited = true;
    }

    void OnEnable()
    {
        // On first activation Unity calls OnEnable before Start, when battleView and the crew are
        // still unset, so nothing is refreshed until Init has run.
        if (!isInited) return;
        //Update
        battleView.SpawnSlot(DataController.Instance.userController.listHeroes);  
        
        battleView.UpdateDeckFromGlobal(currentHeroCrew);
    }
    
    public void RemoveCard(int indexOnBD)
    {
        battleView.RemoveCardFromDeck(indexOnBD, currentHeroCrew);
        
        battleView.OffDemoPointer();
    }

    public void AddCardToDeck()
    {
        battleView.AddSelectedCardToDeck(currentHeroCrew);
    }
    
    public void OnSelectCard(Transform transformCard, int idHero)
    {
        
        HeroesInventory invlHero =  DataController.Instance.userController.GetHeroInventory(idHero);
        int level = invlHero.level;
        int evoLevel = invlHero.levelRarity;
        
        
        // evoLevel is used as a one-based index into the rarity list, so a levelRarity of 1 picks
        // element 0.
        battleView.SelectCard(idHero,transformCard, level, currentHeroCrew, DataController.Instance.dataResource.listOldOutterRarity[evoLevel-1]);
    }
    
    public void ClickedOnDemoCharacter(int idHero, int index)
    {
        battleView.OnClickedDemoCharacter(idHero, index, currentHeroCrew);
    }
    
    #region Set Up Deck.
    void GetCurrentDeck()
    {
        currentHeroCrew = DataController.Instance.userController.GetCurrentHeroDeck();
    }

    /// <summary>
    /// CurrentGroup has to be set first so that GetCurrentDeck reads the newly chosen crew.
    /// </summary>
    public void ChangeDeck(int i)
    {
        DataController.Instance.userController.CurrentGroup = i;
        GetCurrentDeck();
        //update view
        battleView.UpdateDeckFromGlobal(currentHeroCrew);
    }
    #endregion
    /// <summary>
    /// Reached through the build-up manager's save delegate, which Init registers.
    /// </summary>
    void OnSave()
    {
        DataController.Instance.userController.SaveDataGroupCard();
    }
}
