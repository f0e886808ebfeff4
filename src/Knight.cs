/*
 * Behavior that adds nothing and inherits all CharacterBehavior handling unchanged.
 */
using UnityEngine;

public class Knight : CharacterBehavior
{
    
}
