using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A chapter on the globe; an open one raises its chapter when clicked.
/// </summary>
public class ChapterElement : MonoBehaviour
{
    [SerializeField]
    private Text txtChapter;
    [SerializeField]
    private GameObject lockObj;
    private Button button;
    private int id;

    private void Awake()
    {
        button = GetComponent<Button>();
        button.onClick.AddListener(OnClick);
    }

    /// <summary>
    /// Turns the chapter to face the globe's centre.
    /// </summary>
    public void rotateToCenter(Transform center)
    {
        Vector3 direction = center.position - transform.position;
        transform.eulerAngles = new Vector3(0, 0, Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg + 90f);
    }

    public void SetData(int id, bool isOpened)
    {
        this.id = id;
        txtChapter.text = id.ToString();
        lockObj.SetActive(!isOpened);
        button.interactable = isOpened;
    }

    private void OnClick()
    {
        EventMainMenuManager.instance.OnClickedChapter(id);
    }
}
