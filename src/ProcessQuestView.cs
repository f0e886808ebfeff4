/*
 * Keeps one ProcessQuestElement per quest, created on demand, and passes fixed data and state to
 * the element at a given position.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ProcessQuestView : MonoBehaviour
{
    [SerializeField]
    private Transform parentElement;
    [SerializeField]
    private ProcessQuestElement processElement;

    List<ProcessQuestElement> listProcessElement = new List<ProcessQuestElement>();

    public void FillElement(int newCount)
    {
        // The list only grows: with 3 elements, a newCount of 5 creates 2 more, while a smaller
        // count leaves the extras in place.
        int extend = newCount - listProcessElement.Count;

        if (extend <= 0) return;

        for (int i = 0; i < extend; i++)
        {
            ProcessQuestElement createElement = Instantiate(processElement);

            createElement.transform.SetParent(parentElement, false);

            listProcessElement.Add(createElement);
        }
    }

    //Update Data
    public void SetUnChangableDataQuest(int index, Sprite avatar, string description, ProcessQuestData data)
    {
        // The index must be below the count given to FillElement.
        listProcessElement[index].SetData
            (index,avatar,description,data);
    }

    public void SetStateElement(int i, bool isReceived, bool isDoneQuset, string process)
    {
        listProcessElement[i].SetState(isReceived, isDoneQuset, process);
    }
}
