using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Passes its Button's click on to whoever listens.
/// </summary>
[RequireComponent(typeof(Button))]
public class ButtonObject : MonoBehaviour
{
    public delegate void OnButtonClick();
    public OnButtonClick delegateOnButtonClick;

    private void Awake()
    {
        GetComponent<Button>().onClick.AddListener(OnClick);
    }

    private void OnClick()
    {
        if (delegateOnButtonClick != null)
            delegateOnButtonClick();
    }
}
