/*
 * A clickable hero preview slot on the battle deck screen. It extends the shared Spine preview
 * with its own Canvas, so the graphic sorts within the UI layer. Clicks are forwarded with the
 * hero id and the slot Index to the BattleDeckController found in the scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class BattleDeckCharacterDemo : CharacterDemoItem
{
    public int Index { get; set; }

    private BattleDeckController controller;
    Canvas canvas;

    public const int defaultOrder = 2;

    private void Awake()
    {
        currentID = IDHeroes.NONE;
        controller = FindObjectOfType<BattleDeckController>();

        GetComponent<Button>().onClick.AddListener(OnClick);
        // SetOrder reads this Canvas, so the Canvas has to exist on the Spine object before any
        // order is applied.
        canvas =graphicSpine.gameObject.AddComponent<Canvas>();
    }

    public bool IsHasCharacterInside
    {
        get
        {
            return graphicSpine.gameObject.activeSelf;
        }
    }

    protected override void SetOrder()
    {
        base.SetOrder();
        if(!canvas.overrideSorting)
        {
            canvas.overrideSorting = true;
            canvas.sortingLayerName = "UI";
        }
        // Example: an orderInScene of 3 gives a sorting order of 5.
        canvas.sortingOrder = defaultOrder + dataAnim.orderInScene;
    }
    void OnClick()
    {
        if (controller == null)
            return;
        // Index tells the controller which slot was pressed; an empty slot passes NONE cast to int
        // as the hero id.
        controller.ClickedOnDemoCharacter((int)currentID, Index);
    }
}
