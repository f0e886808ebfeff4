/*
 * Lights the chest badge when the player holds any common or mystery key, or when some chest is
 * free to claim. A chest counts as free when its countdown save key is missing or its stored time
 * is not in the future. The key format equals the one ChestElement builds, and clicking this
 * object's ButtonObject hides the badge.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class OpenChestNotice : LobbyNotification
{
    [SerializeField]
    private GameObject noticeObject;

    private void Awake()
    {
        GetComponent<ButtonObject>().delegateOnButtonClick += OffNotice;
    }

    public override bool IsAllowNotice()
    {
        ProfileUserController profile = DataController.Instance.userController;
        //check if has any key
        if (profile.commonKey>0) return true;
        if (profile.mysteryKey > 0) return true;
        //check access

        List<ChestData> listChest = DataController.Instance.shopdataController.listDataChest;
        for( int i = 0; i < listChest.Count; i++)
        {
            var chest = listChest[i];
            string saveKey = string.Format("OpenChestCounterSave{0}", chest.idChest);
            if (!PlayerPrefs.HasKey(saveKey))
            {
                //unlock chest
                return true;
            }

            // The saved string is parsed as a DateTime.ToBinary value; subtracting now gives time
            // left, e.g. a value ten minutes ahead leaves 600 seconds.
            TimeSpan spanCount = DateTime.FromBinary( Int64.Parse(PlayerPrefs.GetString(saveKey)) ) - DateTime.Now;

            if( spanCount.TotalSeconds <= 0)
            {
                return true;
            }
        }

        return false;
    }

    public override void ShowNotification()
    {
        base.ShowNotification();
        noticeObject.SetActive(true);
    }

    private void OffNotice()
    {
        noticeObject.SetActive(false);
    }
}
