/*
 * Regenerates the battle's shared mana, held in the static CurrentMana that card slots read and
 * spend, and raises _onGotNewMana each time it crosses a whole number. The button raises the mana
 * cap by 2 for half the cap's worth of mana, up to 10. Each raise speeds regeneration by 0.1 per
 * second.
 */
using UnityEngine;
using UnityEngine.UI;

public class ManaCounter : MonoBehaviour
{
    //============variable=====================
    private int MaxMana;
    private const float MaxManaAllow = 10f;
    public static float CurrentMana;

    private Button _btn;
    public delegate void OnGotMana();

    public static event OnGotMana _onGotNewMana;

    [SerializeField]
    private Image FillImg;
    [SerializeField]
    private Text CurrentManaShow;
    [SerializeField]
    private Text RequireNumber;
    [SerializeField]
    private _2dxFX_GrayScale _grayScale;

    [SerializeField]
    private float RateIncrease = 0.3f;

    private void Awake()
    {
        _btn = GetComponent<Button>();
        _btn.onClick.AddListener(OnUpdate);
    }

    private int HaflMaxMana()
    {
        return MaxMana / 2;
    }

    private void Start()
    {
        MaxMana = 2;
        CurrentMana = 0;
        RequireNumber.text = HaflMaxMana().ToString();
        CurrentManaShow.text = CurrentMana.ToString("F2");

        CheckEnableGray();
    }

    private void CheckEnableGray()
    {
        _grayScale._EffectAmount = (CurrentMana >= HaflMaxMana() || MaxMana == MaxManaAllow) ? 0 : 1;
        // The gray is removed when the upgrade is affordable or already maxed, but the button only
        // works when it is affordable and not maxed.
        _btn.interactable = CurrentMana >= HaflMaxMana() && !(MaxMana == MaxManaAllow);
    }

    void Update()
    {
        if (CurrentMana > MaxMana)
            return;

        CurrentManaShow.text = CurrentMana == MaxMana ? MaxMana.ToString() : CurrentMana.ToString("F2");

        // Example: going from 2.98 to 3.01 raises the integer part, so listeners and the button
        // state refresh once per whole mana point.
        int lastMana = (int)CurrentMana;

        CurrentMana += Time.deltaTime * RateIncrease;

        if (lastMana < (int)CurrentMana)
        {
            UpdateManaState();
            CheckEnableGray();
        }

        if (CurrentMana > MaxMana)
        {
            CurrentMana = MaxMana;
        }
    }

    public static void UpdateManaState()
    {
        if (_onGotNewMana != null)
            _onGotNewMana();
    }

    private void OnUpdate()
    {
        if (CurrentMana < HaflMaxMana() || MaxMana >= MaxManaAllow)
            return;

        // Example: a cap of 4 with 2.5 mana costs 2, leaving 0.5 and a cap of 6 that needs 3 next.
        CurrentMana -= MaxMana / 2;
        MaxMana += 2;
        RateIncrease += 0.1f;
        RequireNumber.text = MaxMana == MaxManaAllow ? "MAX" : HaflMaxMana().ToString();
        UpdateManaState();
        CheckEnableGray();
    }

}
