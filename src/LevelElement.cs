using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A level of the open chapter: its name, stamina cost and stars; a click raises the level.
/// </summary>
public class LevelElement : MonoBehaviour
{
    [SerializeField]
    private Text txtName;
    [SerializeField]
    private Text txtExp;
    [SerializeField]
    private Transform starParent;
    private int id;

    private void Awake()
    {
        GetComponent<Button>().onClick.AddListener(OnClick);
    }

    public void SetData(string levelName, int id, int exp, int star)
    {
        this.id = id;
        txtName.text = levelName;
        txtExp.text = exp.ToString();
        for (int i = 0; i < starParent.childCount; i++)
            starParent.GetChild(i).gameObject.SetActive(i < star);
        gameObject.SetActive(true);
    }

    private void OnClick()
    {
        EventMainMenuManager.instance.OnClickedLevel(id);
    }
}
