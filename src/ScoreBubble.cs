/*
 * Creates a GameObject named ScoreBubble with a Text at the given position and uniform scale, and
 * destroys it one second later.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A short-lived floating text.
/// </summary>
public static class ScoreBubble
{
    public static void Bubbling(string text, Vector3 position, float size)
    {
        GameObject bubble = new GameObject("ScoreBubble");
        bubble.transform.position = position;
        bubble.transform.localScale = Vector3.one * size;
        bubble.AddComponent<Text>().text = text;
        Object.Destroy(bubble, 1f);
    }
}
