/*
 * Sends the card-select scene's back action to the previous scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class CardSelectManager : BaseScene
{
    protected override void OnBaseBack()
    {
        base.OnBaseBack();
        LoadPrevScene();
    }
}
