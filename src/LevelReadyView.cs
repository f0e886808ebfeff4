/*
 * Wires the ready panel's deck, skill and Start buttons to EventMainMenuManager when InitData
 * runs, then shows the chosen crew and button states on request. The deck or skill at the chosen
 * index is made unpressable, so the current choice cannot be picked again.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The panel before a campaign level: the chosen crew and skill, and Start.
/// </summary>
public class LevelReadyView : MonoBehaviour
{
    [SerializeField]
    private GameObject readyPanel;
    [SerializeField]
    private Image[] listHeroAvatar;
    [SerializeField]
    private Button[] listDeckButton;
    [SerializeField]
    private Button[] listSkillButton;
    [SerializeField]
    private Button btnStart;

    public void InitData()
    {
        for (int i = 0; i < listDeckButton.Length; i++)
        {
            // The loop index is copied so each listener passes its own deck number; capturing i
            // directly would pass its final value to every button.
            int deck = i;
            listDeckButton[i].onClick.AddListener(() => EventMainMenuManager.instance.OnClickChangeDeck(deck));
        }
        for (int i = 0; i < listSkillButton.Length; i++)
        {
            int skill = i;
            listSkillButton[i].onClick.AddListener(() => EventMainMenuManager.instance.OnClickChangeSkill(skill));
        }
        // Each call adds listeners again, so calling InitData twice would make each click fire
        // twice.
        btnStart.onClick.AddListener(EventMainMenuManager.instance.OnClickPlayBtn);
    }

    public void OpenReadyPanel()
    {
        readyPanel.SetActive(true);
    }

    public void LoadDeck(HeroCrew crew)
    {
        for (int i = 0; i < listHeroAvatar.Length; i++)
        {
            // crew.listHeroes needs at least as many entries as there are avatars; a NONE slot
            // hides its avatar and keeps its old sprite.
            IDHeroes hero = crew.listHeroes[i];
            listHeroAvatar[i].gameObject.SetActive(hero != IDHeroes.NONE);
            if (hero != IDHeroes.NONE)
                listHeroAvatar[i].sprite = DataController.Instance.GetAvatarHeroesByIDHeroes((int)hero);
        }
    }

    /// <summary>
    /// The chosen deck's button is the one that cannot be pressed.
    /// </summary>
    public void SetStateChooseBtn(int group)
    {
        for (int i = 0; i < listDeckButton.Length; i++)
            listDeckButton[i].interactable = i != group;
    }

    public void SetStateSkill(int skill)
    {
        // Same rule as decks: with three skill buttons and skill 1 chosen, buttons 0 and 2 stay
        // pressable.
        for (int i = 0; i < listSkillButton.Length; i++)
            listSkillButton[i].interactable = i != skill;
    }

    public void SetAllowStart(bool isAllow)
    {
        btnStart.interactable = isAllow;
    }
}
