using System.Collections.Generic;

/// <summary>
/// An owned hero: level, rarity level (1 to 5; 0 is not owned), combo items applied and skill
/// levels.
/// </summary>
[System.Serializable]
public class HeroesInventory
{
    public int id;
    public int level = 1;
    public int levelRarity;
    public List<bool> listComboSkillState = new List<bool> { false, false, false, false, false };
    public int[] skillLevel = { 1, 1, 1, 1 };

    /// <summary>
    /// How many combo items are applied.
    /// </summary>
    public int IndexApply()
    {
        return listComboSkillState.FindAll(applied => applied).Count;
    }
}
