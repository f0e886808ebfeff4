/// <summary>
/// Hero races; HUMAN is the default value of a new field.
/// </summary>
public enum RaceHero
{
    HUMAN,
    ELF,
    UNDEAD
}
