// Stand-in for TextMeshPro (TMPro, a Unity package): a UI text that keeps its string.
namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.UI.Graphic
    {
        public string text = "";
    }
}
