/*
 * GemData describes one purchasable gem pack as an asset; InAppData holds an array of them.
 */
using UnityEngine;
using Sirenix.OdinInspector;

[CreateAssetMenu(menuName = "ScriptableObject/GemData", fileName = "GemData.asset")]
public class GemData : ScriptableObject
{
    public string id;
    public GemIndex index;

    public string descriptText;

    [TextArea]
    public string priceLocal;
    public int amountGem;
    public int amountStamina;

    public bool isDaily;

    /// <summary>
    /// Odin's ShowIf hides this field in the inspector unless isDaily is set; typeAddDailyQuest
    /// works the same way with isRewardAtDailyQuest.
    /// </summary>
    [ShowIf("isDaily")]
    public int dailyDay;

    public bool isRewardAtDailyQuest;

    [ShowIf("isRewardAtDailyQuest")]
    public DailyQuestTypeId typeAddDailyQuest;

    public bool isOnlyBuyOnce;

    public bool isHot;
}

public class InAppData : MonoBehaviour
{
    public GemData[] gemDatas;
}
