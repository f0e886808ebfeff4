/*
 * Shows the integer stored under typeData in a Text component, refreshing whenever
 * Constant.UpdateInt fires.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIShowInt : MonoBehaviour
{
    Text TextShow;
    public USER_DATA typeData;
    private void Awake()
    {
        TextShow = GetComponent<Text>();
    }

    private void OnEnable()
    {
        // The subscription lasts only while enabled, and the immediate call keeps the text
        // current.
        Constant.UpdateInt += ShowUI;
        ShowUI();
    }

    private void OnDisable()
    {
        Constant.UpdateInt -= ShowUI;
    }

    void ShowUI()
    {
        TextShow.text = Constant.GetInt(typeData).ToString(); 
    }
}
