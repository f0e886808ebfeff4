/*
 * Behavior whose death, after base handling, ends the game with its facing inverted.
 */
using UnityEngine;

public class Tower : CharacterBehavior
{
    public override void OnDie(bool isFacingRight)
    {
        base.OnDie(isFacingRight);
        GameManager.instance.GameOver(!isFacingRight);
    }
}
