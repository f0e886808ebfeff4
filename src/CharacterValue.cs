/// <summary>
/// A unit's fighting values at one level of its card.
/// </summary>
[System.Serializable]
public class CharacterValue
{
    public int Health;
    public int Damage;
    public float Speed;
    public float AttackRange;
    public float AttackRate;
}
