/*
 * Drives one card slot on the battle bar. At wake it takes the card of the current group whose
 * slot matches its sibling position, then greys or lights it as the shared mana in ManaCounter
 * rises and falls. A tap spends the card's mana cost, asks GameManager to spawn it and starts a
 * cooldown whose radial fill drains in Update. Counter below zero means the slot is ready.
 */
using UnityEngine;
using UnityEngine.UI;


[RequireComponent(typeof(CanvasGroup))]
public class CardSpawn : MonoBehaviour
{
    //===================variable=====================
    private Card _currentCard;
    [SerializeField]
    private Image Manacost;
    [SerializeField]
    private Image Avatar;
    [SerializeField]
    private Image Coundownner;
    private int index;
    [SerializeField]
    private Sprite NoCardImg;

    private CanvasGroup _canvasGroup;

    private float countDownTime;

    private float Counter;

    [SerializeField]
    private _2dxFX_GrayScale _grayScale;
    [SerializeField]
    private _2dxFX_Shiny_Reflect _reflect;
    //====================MonoBehaviour=======================

    private void Awake()
    {


        // The sibling position doubles as the slot number, so slot order in the hierarchy must
        // match the group's card order.
        index = transform.GetSiblingIndex();

        GetComponent<Button>().onClick.AddListener(SpawnCard);
        _canvasGroup = GetComponent<CanvasGroup>();

        _currentCard = GlobalDataManager.Instance.GetCurrent().GroupsCard[index];

        if (_currentCard == null)
            OffCard();
        else
            OnCard();
    }

    private void Start()
    {
        if (_currentCard == null)
            return;

        // Empty slots never subscribe; the unsubscribe in OnDestroy is still harmless for them.
        ManaCounter._onGotNewMana += UpdateMana;
        UpdateMana();
    }

    private void OnDestroy()
    {
        ManaCounter._onGotNewMana -= UpdateMana;
    }


    private void UpdateMana()
    {
        // The card lights up once mana reaches its cost, as SpawnCard accepts.
        if (ManaCounter.CurrentMana >= _currentCard.ManaCost)
        {
            // Returning when already lit stops the shine effect from replaying on every mana tick.
            if (_grayScale._EffectAmount == 0f)
                return;

            _grayScale._EffectAmount = 0f;
            _canvasGroup.interactable = true;
            _reflect.ActiveOne();
        }
        else
        {
            if (_grayScale._EffectAmount == 1f)
                return;
            _grayScale._EffectAmount = 1f;
            _canvasGroup.interactable = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Counter < 0f)
            return;


        // Example: a 4 s cooldown shows a fill of 0.5 two seconds after spawning, and the slot is
        // ready once Counter drops below zero.
        Counter -= Time.deltaTime;
        Coundownner.fillAmount = Counter / countDownTime;

    }

    private void OnCard()
    {
        _canvasGroup.alpha = 1f;
        _canvasGroup.interactable = true;
        Manacost.sprite = GlobalDataManager.Instance.GetNumber(_currentCard.ManaCost);
        Avatar.sprite = _currentCard.PreviewIcon;
        countDownTime = _currentCard.CountDownTime;
        // Zero lets the first Update push Counter below zero, so the card is usable right away.
        Counter = 0f;
    }

    private void OffCard()
    {
        _canvasGroup.alpha = 0.5f;
        Avatar.sprite = NoCardImg;
        _canvasGroup.interactable = false;
    }

    private void SpawnCard()
    {
        if (Counter >= 0f)
            return;

        if (ManaCounter.CurrentMana < _currentCard.ManaCost)
            return;

        if (GameManager.instance.isGameOver)
            return;

        Counter = countDownTime;
        ManaCounter.CurrentMana -= _currentCard.ManaCost;
        ManaCounter.UpdateManaState();
        GameManager.instance.SpawnCharacter(_currentCard);

    }
}
