/// <summary>
/// Two damage kinds: PHYSICAL and MAGIC.
/// </summary>
public enum AttackDamageType
{
    PHYSICAL,
    MAGIC
}
