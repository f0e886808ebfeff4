/*
 * Draws the hero deck screen and edits the shown crew's hero places; BattleDeckController on the
 * same object drives it. Each change made through Add or Remove writes the crew's array in place,
 * refreshes the matching demo character and is saved through
 * EventBuildUpManager.instance.delegateSave. Card slots and demo characters are kept in lists, and
 * demo index i shows crew place i.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The hero deck: a card slot per owned hero, six demo characters for the crew's places, the
/// chosen card's panel with Add, the removal pointer over a demo character and the crew buttons.
/// </summary>
public class BattleDeckView : MonoBehaviour
{
    [SerializeField]
    private BattleDeckCardSlot cardSlot;
    [SerializeField]
    private Transform slotParent;
    [SerializeField]
    private BattleDeckCharacterDemo demoCharacter;
    [SerializeField]
    private Transform demoParent;
    [SerializeField]
    private GameObject selectPanel;
    [SerializeField]
    private Image imgSelectBorder;
    [SerializeField]
    private Text txtSelectLevel;
    [SerializeField]
    private Button btnAdd;
    [SerializeField]
    private GameObject demoPointer;
    [SerializeField]
    private Button btnRemove;
    [SerializeField]
    private Button[] listCrewButton;

    /// <summary>
    /// Pools of spawned card slots and demo characters; demo i stands for crew place i.
    /// </summary>
    private List<BattleDeckCardSlot> listSlot = new List<BattleDeckCardSlot>();
    private List<BattleDeckCharacterDemo> listDemo = new List<BattleDeckCharacterDemo>();
    private int selectedHero;
    private int removeIndex;

    private void Awake()
    {
        BattleDeckController controller = GetComponent<BattleDeckController>();
        btnAdd.onClick.AddListener(controller.AddCardToDeck);
        // Remove acts on the place index stored by the last click on a filled demo character.
        btnRemove.onClick.AddListener(() => controller.RemoveCard(removeIndex));
        for (int i = 0; i < listCrewButton.Length; i++)
        {
            // A copy per loop pass, so each listener keeps its own crew index instead of sharing
            // the loop variable's final value.
            int crew = i;
            listCrewButton[i].onClick.AddListener(() =>
            {
                EventBuildUpManager.instance.delegateChangeDeck(crew);
                UpdateSwapCrewButton(crew);
            });
        }
    }

    public void SpawnSlot(List<HeroesInventory> listHeroes)
    {
        // Only missing slots are created, so slots from an earlier call are reused; slots beyond
        // the new hero count keep their old data.
        for (int i = listSlot.Count; i < listHeroes.Count; i++)
        {
            BattleDeckCardSlot slot = Instantiate(cardSlot);
            slot.transform.SetParent(slotParent, false);
            listSlot.Add(slot);
        }
        for (int i = 0; i < listHeroes.Count; i++)
            listSlot[i].SetData(listHeroes[i].id, DataController.Instance.GetAvatarHeroesByIDHeroes(listHeroes[i].id));
    }

    public void SpawnDemoCharacter(int count)
    {
        // Each call adds count new demos, numbered 0 to count - 1.
        for (int i = 0; i < count; i++)
        {
            BattleDeckCharacterDemo demo = Instantiate(demoCharacter);
            demo.transform.SetParent(demoParent, false);
            demo.Index = i;
            listDemo.Add(demo);
        }
    }

    public void UpdateDeckFromGlobal(HeroCrew crew)
    {
        // crew.listHeroes needs at least as many entries as there are demo characters.
        for (int i = 0; i < listDemo.Count; i++)
            listDemo[i].Init(crew.listHeroes[i]);
        selectPanel.SetActive(false);
        OffDemoPointer();
    }

    public void UpdateSwapCrewButton(int group)
    {
        for (int i = 0; i < listCrewButton.Length; i++)
            listCrewButton[i].interactable = i != group;
    }

    /// <summary>
    /// Shows the chosen hero's card with its level and rarity frame; Add is offered while the
    /// hero is not in the crew and a place is empty.
    /// </summary>
    public void SelectCard(int idHero, Transform card, int level, HeroCrew crew, Sprite border)
    {
        selectedHero = idHero;
        selectPanel.transform.SetParent(card, false);
        imgSelectBorder.sprite = border;
        txtSelectLevel.text = string.Format("Lv {0}", level);
        List<IDHeroes> places = new List<IDHeroes>(crew.listHeroes);
        // With a crew of [3, NONE, ...], hero 3 gets Add disabled because it is already in, while
        // hero 5 gets it enabled because place 1 is empty.
        btnAdd.interactable = !places.Contains((IDHeroes)idHero) && places.Contains(IDHeroes.NONE);
        selectPanel.SetActive(true);
    }

    public void AddSelectedCardToDeck(HeroCrew crew)
    {
        // The hero goes into the first empty place; with no empty place, nothing changes.
        int place = System.Array.IndexOf(crew.listHeroes, IDHeroes.NONE);
        if (place < 0)
            return;
        crew.listHeroes[place] = (IDHeroes)selectedHero;
        listDemo[place].Init(crew.listHeroes[place]);
        selectPanel.SetActive(false);
        EventBuildUpManager.instance.delegateSave();
    }

    public void OnClickedDemoCharacter(int idHero, int index, HeroCrew crew)
    {
        // Clicks on empty places are ignored, so the pointer only marks places that hold a hero.
        if ((IDHeroes)idHero == IDHeroes.NONE)
            return;
        removeIndex = index;
        demoPointer.transform.SetParent(listDemo[index].transform, false);
        demoPointer.SetActive(true);
    }

    public void RemoveCardFromDeck(int index, HeroCrew crew)
    {
        // Clears the place in the crew array itself and refreshes that demo; the pointer stays as
        // it was.
        crew.listHeroes[index] = IDHeroes.NONE;
        listDemo[index].Init(IDHeroes.NONE);
        EventBuildUpManager.instance.delegateSave();
    }

    public void OffDemoPointer()
    {
        demoPointer.SetActive(false);
    }
}
