/// <summary>
/// Card pieces an owned hero needs to evolve from each rarity level (1 to 5).
/// </summary>
[System.Serializable]
public class EvolutionBoard
{
    public int[] listRequirePiece = new int[5];

    public int GetRequirePiece(int levelRarity)
    {
        return listRequirePiece[levelRarity - 1];
    }
}
