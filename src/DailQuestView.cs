/*
 * Holds the daily quest rows. AddNewQuest instantiates a row from the template under parentQuest
 * and records it in listQuest. Positions in listQuest are the quest indices the controller uses
 * for state updates and reordering.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class DailQuestView : MonoBehaviour 
{
    private List<DailyQuestUIElement> listQuest = new List<DailyQuestUIElement>();
    [SerializeField]
    private Button btnCompleteAllButton;
    [SerializeField]
    private DailyQuestUIElement elementUI;
    [SerializeField]
    private Transform parentQuest;

    public void AddNewQuest(int index, Sprite avatar, DailyQuestData dataQuest)
    {
        DailyQuestUIElement element = Instantiate<DailyQuestUIElement>(elementUI);
        element.SetData(index, avatar, dataQuest);
        element.transform.SetParent(parentQuest,false);
        listQuest.Add(element);
    }
    

    /// <summary>
    /// listNewOrder[i] is a quest index, and that quest's row moves to sibling position i. For
    /// example, an order of {2,0,1} puts quest 2 first.
    /// </summary>
    public void ReOrderList(List<int> listNewOrder)
    {
        for (int i = 0; i < listNewOrder.Count; i++)
        {
            listQuest[listNewOrder[i]].transform.SetSiblingIndex(i);
        }
    }

    public void SetStateElement(int i, bool isReceived, bool isDoneQuset, string process)
    {
        listQuest[i].SetState(isReceived, isDoneQuset, process);
    }

    public void SetButtonCompleteAll(bool isDone)
    {
        btnCompleteAllButton.interactable = isDone;
    }


}
