/*
 * Shows the lobby build-up marker when any of five GameMannager checks passes. The checks run in
 * order and stop at the first true, and ShowNotification only turns the marker on.
 */
using UnityEngine;

public class BuildUpNotice : LobbyNotification
{
    [SerializeField]
    private GameObject noticeObject;

    public override bool IsAllowNotice()
    {
        if (GameMannager.IsHasNewHero) return true;
        if (GameMannager.IsAnyTowerAvaiToUpgrade()) return true;
        if (GameMannager.IsAnyHeroesAvaiToLevelUp()) return true;
        if (GameMannager.IsAnyHeroesAvaiToEquipItem()) return true;
        if (GameMannager.IsAnyHeroesAvaiToElvolve()) return true;

        return false;
    }
    public override void ShowNotification()
    {
        noticeObject.SetActive(true);
    }
}
