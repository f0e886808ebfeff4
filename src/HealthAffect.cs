/*
 * Behavior that only stores health-change settings: amount, duration and rate.
 */
using UnityEngine;
public class HealthAffect : CharacterBehavior
{
    public int HealthAmount;
    public bool isOverTime;
    public float Duration;
    public float Rate;
}
