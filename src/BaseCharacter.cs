/*
 * Stores a behavior and a facing flag on this character, then calls the behavior's Init with the
 * character so Init can read both.
 */
using UnityEngine;

public class BaseCharacter : MonoBehaviour
{
    
    [SerializeField]
    protected CharacterBehavior _CurrentBehavior;

    public bool _IsFacingRight;

    public string namer;
    public void InitBehavior(CharacterBehavior _behavior,bool isface)
    {
        _CurrentBehavior = _behavior;
        _IsFacingRight = isface;

        _CurrentBehavior.Init(this);
        
    }
    
    
}
