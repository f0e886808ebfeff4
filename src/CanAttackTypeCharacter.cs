/// <summary>
/// Which targets a character can attack: ground units, flying units or both.
/// </summary>
public enum CanAttackTypeCharacter
{
    GROUND,
    FLY,
    BOTH
}
