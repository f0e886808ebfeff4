/*
 * Shows a level-up reward board. Awake keeps one static instance, hides the board, clones five
 * reward avatar images from a template and caches the level-up reward table. ShowLevelUp starts a
 * coroutine that waits while GameMannager.isWillShowAnim is true, fills texts and avatars from
 * that level's reward entry, plays a Spine start-then-idle animation and reveals the level number
 * after a further yield.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Spine.Unity;

public class LevelUpShow : MonoBehaviour
{
    public static LevelUpShow instance;

    [SerializeField]
    GameObject board;
    List<LevelUpRewardData> listRewardData;
    [SerializeField]
    Text staminaBonus,coinBonus,gemBonus;
    [SerializeField]
    Text txtLevel;
    List<Image> listReward = new List<Image>();
    [SerializeField]
    Transform parentCharacterShow;
    [SerializeField]
    Image characterObject;
    [SerializeField]
    SkeletonGraphic skeletonGraphic;


    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
        board.SetActive(false);
        // Five reusable avatar slots, shown or hidden per level-up instead of being recreated.
        for (int i = 0; i < 5; i++)
        {
            Image avatarReward= Instantiate(characterObject);
            avatarReward.transform.SetParent(parentCharacterShow, false);
            listReward.Add(avatarReward);
        }
        listRewardData = DataController.Instance.shopdataController.listLevelUpReward;
    }

    public void ShowLevelUp(int level)
    {
        StartCoroutine(IShowLevel(level));
    }

    IEnumerator IShowLevel(int level)
    {
        if (GameMannager.isWillShowAnim == true)
        {
            yield return new WaitUntil(() => GameMannager.isWillShowAnim == false);
        }
        AudioAssistant.Shot(StringHelper.LEVEL_UP_SOUND);
        // Levels are 1-based: level 3 reads the reward entry at index 2.
        LevelUpRewardData data = listRewardData[level - 1];
        txtLevel.text = level.ToString();
        // Animates the stamina bonus text over 1 second with scrambled characters, e.g. "+ 10".
        staminaBonus.DOText(string.Format("+ {0}", data.GetQuantityOfValue(BaseDataUserID.ID_STAMINA)), 1, true, ScrambleMode.All);
        // Hides every slot first so only as many avatars as this reward lists stay visible.
        ClearCharacterReward();
        for (int i = 0; i < data.listIdCharacter.Count; i++)
        {
            listReward[i].sprite = DataController.Instance.GetAvatarHeroesByIDHeroes((int)data.listIdCharacter[i]);
            listReward[i].gameObject.SetActive(true);
        }
        board.SetActive(true);
        txtLevel.gameObject.SetActive(false);
        // Plays "start" once, then loops "idle" queued with zero delay.
        skeletonGraphic.AnimationState.SetAnimation(0, "start", false);
        skeletonGraphic.AnimationState.AddAnimation(0, "idle", true, 0);

        yield return Yielders.Get(1);
        txtLevel.gameObject.SetActive(true);
    }

    void ClearCharacterReward()
    {
        for (int i = 0; i < listReward.Count; i++)
        {
            listReward[i].gameObject.SetActive(false);
        }
    }
}
