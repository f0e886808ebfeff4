/*
 * Behavior storing time-scale settings; its special activation runs base handling, then recycles
 * the character's game object.
 */
using UnityEngine;

public class TimeScale : CharacterBehavior
{
    public float Duration;
    public float TimeScaler;
    public bool AffectEnemy;
    
    public override void OnActiveSpecial()
    {
        base.OnActiveSpecial();
        _character.gameObject.Recycle();
    }
}
