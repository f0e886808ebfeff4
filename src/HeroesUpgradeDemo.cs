using UnityEngine;

/// <summary>
/// The hero shown on the upgrade screen: dimmed while not owned, cheering on an upgrade.
/// </summary>
public class HeroesUpgradeDemo : CharacterDemoItem
{
    private static readonly Color lockedColor = new Color(0.2f, 0.2f, 0.2f, 1f);

    public void ShowUpgrade(AttributeCharacterShow bonus)
    {
        ChangeAnimationInstant("upgrade");
    }

    public void SetColorClear(bool isUnlocked)
    {
        graphicSpine.color = isUnlocked ? Color.white : lockedColor;
    }
}
