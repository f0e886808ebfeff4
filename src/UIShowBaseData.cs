/*
 * Shows a player quantity for typeData as text, retyped by a one-second scrambled-digit tween. It
 * listens to ProfileUserController.UpdateData only while enabled and redraws when the changed id
 * is -1 or equals typeData. ChangeTypeShow switches the tracked value and redraws at once.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIShowBaseData : MonoBehaviour
{
    private Text TextShow;
    public BaseDataUserID typeData;

    private bool isInited = false;

    private void Start()
    {
        TextShow = this.GetComponent<Text>();

        ShowUI();
        isInited = true;
    }

    private void OnEnable()
    {
        ProfileUserController.UpdateData += ShowUI;

        // Skips the first enable, since Start draws once right after.
        if (!isInited) return;

        ShowUI();
    }

    private void OnDisable()
    {
        ProfileUserController.UpdateData -= ShowUI;
    }

    private void ShowUI(int id = -1)
    {
        if (id != -1 && id != (int)typeData) return;

        if (TextShow == null)
        {
            TextShow = this.GetComponent<Text>();
        }

        TextShow.DOText(DataController.Instance.userController.GetQuantityItem((int)typeData).ToString(), 1f, true, ScrambleMode.Numerals);
    }

    public void ChangeTypeShow(BaseDataUserID newType)
    {
        typeData = newType;
        ShowUI();
    }
}
