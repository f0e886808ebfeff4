/*
 * A scene singleton that relays build-up screen clicks: views call the OnX methods, and each one
 * invokes its matching Action only when a listener is attached.
 */
using System;
using UnityEngine;

/// <summary>
/// The build-up screens' events: the hero deck and the hero upgrade.
/// </summary>
public class EventBuildUpManager : MonoBehaviour
{
    public static EventBuildUpManager instance;

    public Action<int> delegateChangeDeck;
    public Action delegateSave;
    public Action<int> delegateMoveToPage;
    public Action<int> delegatePageChange;
    public Action delegatePowerUp;
    public Action delegateUpgradeAndFind;
    public Action delegateSkillUpgrade;

    private void Awake()
    {
        // Each Awake overwrites instance, so if a scene has two managers the last one awakened
        // wins, and callers that run before any Awake see null.
        instance = this;
    }

    public void OnPageChange(int page)
    {
        if (delegatePageChange != null)
            delegatePageChange(page);
    }

    public void OnClickPowerUpButton()
    {
        if (delegatePowerUp != null)
            delegatePowerUp();
    }

    public void OnClickUpgradeAndFind()
    {
        if (delegateUpgradeAndFind != null)
            delegateUpgradeAndFind();
    }

    public void OnClickSkillUpgrade()
    {
        if (delegateSkillUpgrade != null)
            delegateSkillUpgrade();
    }
}
