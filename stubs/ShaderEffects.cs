// Stand-in for the 2D shader effects (_2dxFX, a Unity plug-in): the grayscale amount is kept and a
// shiny reflection counts its plays; nothing is drawn.
using UnityEngine;

public class _2dxFX_GrayScale : MonoBehaviour
{
    public float _EffectAmount = 1f;
}

public class _2dxFX_Shiny_Reflect : MonoBehaviour
{
    public int shines { get; private set; }

    public void ActiveOne()
    {
        shines++;
    }
}
