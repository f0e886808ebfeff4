/*
 * Drives one level button in a level-select list. Awake takes the button's position among its
 * siblings as its level index and wires its click. Clicking records that index as the current
 * level with LevelSelectManager and moves the highlight here. OnEnable restores the highlight if
 * this index is already current. Init fills in the stamina, the name and the star images.
 */
using UnityEngine;
using UnityEngine.UI;
public class LevelItemList : MonoBehaviour
{
    int StaminaCost;

    [SerializeField] Text Staminas;
    [SerializeField] Text TimePlay;
    [SerializeField] Text LevelName;
    [SerializeField] Sprite StarOn;
    [SerializeField] Sprite StarOff;
    [SerializeField] Transform _starPanel;

    int index;
    private void Awake()
    {
        // The level index is the sibling order, so reordering the children changes which level
        // each button selects.
        index = transform.GetSiblingIndex();
        GetComponent<Button>().onClick.AddListener(Clicked);
    }
    private void OnEnable()
    {
        if(LevelSelectManager.ins.CurrentLevelAtCurrentZone == index)
        {
            LevelSelectManager.ins.SetHightLight(transform.position);
        }
    }
    void Clicked()
    {
        LevelSelectManager.ins.SetCurrentLv(index);
        LevelSelectManager.ins.SetHightLight(transform.position);
    }

    public void Init(int staminaCost,string namer,int numberStar)
    {
        StaminaCost = staminaCost;
        Staminas.text = StaminaCost.ToString();
        LevelName.text = namer;
        for (int i = 0; i < _starPanel.childCount; i++)
        {
            var star = _starPanel.GetChild(i).GetComponent<Image>();

            // Stars are lit from the left. For example, numberStar 2 with three children shows on,
            // on, off.
            if (i < numberStar) 
            { 
                star.sprite = StarOn; 
            } 
            else 
            { 
                star.sprite = StarOff; 
            }
        }
    }
}
