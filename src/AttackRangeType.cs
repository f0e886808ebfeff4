/// <summary>
/// Two attack range kinds: MEELE and RANGE.
/// </summary>
public enum AttackRangeType
{
    MEELE,
    RANGE
}
