/// <summary>
/// One deck: the cards of its slots, empty slots null.
/// </summary>
[System.Serializable]
public struct GroupCard
{
    public Card[] GroupsCard;
}
