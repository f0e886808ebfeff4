/// <summary>
/// Hero roles in battle; TANK is the default zero value.
/// </summary>
public enum RoleCharacter
{
    TANK,
    DAMAGE,
    SUPPORT
}
