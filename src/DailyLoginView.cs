/*
 * Spawns one DailyElement per InitElement call under the content transform and keeps them in call
 * order, so list position matches the index passed in; the collect button claims the tile at the
 * stored day.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class DailyLoginView : MonoBehaviour
{
    [HideInInspector]
    public List<DailyElement> listElement = new List<DailyElement>();

    [SerializeField]
    private DailyElement elementData;

    [SerializeField]
    private Transform content;

    [SerializeField]
    private Button collectBtn;
    private int dayLogin;

    [SerializeField]
    private Canvas canvas;

    private void Awake()
    {
        collectBtn.onClick.AddListener(OnClicked);
        canvas.worldCamera = Camera.main;
    }

    public void InitElement(int index, Sprite avatar, int amount, bool isEnablePuzzle)
    {
        DailyElement newElement = Instantiate(elementData);
        newElement.SetUpBaseData(index, avatar, amount, isEnablePuzzle);
        newElement.transform.SetParent(content, false);
        listElement.Add(newElement);
    }

    public void SetDayLogin(int indexDay)
    {
        dayLogin = indexDay;
        for (int i = 0; i < listElement.Count; i++)
        {
            listElement[i].SetData(indexDay);
        }
    }

    /// <summary>
    /// Raises the collect event with the stored day before marking that tile, then hides the button
    /// so it is not pressed again from this view.
    /// </summary>
    void OnClicked()
    {
        EventMainMenuManager.instance.OnClickedDailyButton(dayLogin);
        listElement[dayLogin].RewardThis();

        collectBtn.gameObject.SetActive(false);
    }
}
