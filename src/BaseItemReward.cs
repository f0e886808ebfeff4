/// <summary>
/// One reward: a base-data item id and its quantity.
/// </summary>
[System.Serializable]
public class BaseItemReward
{
    public BaseDataUserID id;
    public int quantity;
}
