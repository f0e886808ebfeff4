using System.Collections.Generic;

/// <summary>
/// A chest: its prices, its free-key period and its reward tables. The tenth roll of an x10
/// open uses the guaranteed table.
/// </summary>
[System.Serializable]
public class ChestData
{
    public string nameOfChest;
    public int idChest;
    public typeOfChest chestType;
    public int costPerOne;
    public int costPerTen;
    public int hourRegen;
    public int minuteRegen;
    public int secondRegen;
    public List<ChestInforElement> listChestInfor = new List<ChestInforElement>();
    public List<ChestInforElement> listGuaranteedInfor = new List<ChestInforElement>();

    public ChestInforElement GetInforOpenned(bool isGuaranteed)
    {
        List<ChestInforElement> table = isGuaranteed ? listGuaranteedInfor : listChestInfor;
        float roll = Utils.GetRandomPercent();
        for (int i = 0; i < table.Count; i++)
        {
            if (roll <= table[i].percent)
                return table[i];
            roll -= table[i].percent;
        }
        return table[table.Count - 1];
    }
}
