/// <summary>
/// Whether a character moves on the ground or flies; GROUND defaults.
/// </summary>
public enum TypeMoveCharacter
{
    GROUND,
    FLY
}
