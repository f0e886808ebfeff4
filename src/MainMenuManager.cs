using UnityEngine;

public class MainMenuManager : BaseScene
{
    /// <summary>
    /// Back returns to the previous scene.
    /// </summary>
    protected override void OnBaseBack()
    {
        base.OnBaseBack();
        LoadPrevScene();
    }
}
