using UnityEngine;

/// <summary>
/// What a card's unit does beyond walking and fighting: its special and its death. One asset per
/// card level, handed the character it acts for by Init.
/// </summary>
public class CharacterBehavior : ScriptableObject
{
    protected BaseCharacter _character;

    public void Init(BaseCharacter character)
    {
        _character = character;
    }

    public virtual void OnActiveSpecial()
    {
    }

    public virtual void OnDie(bool isFacingRight)
    {
    }
}
