/*
 * Pairs a decision field with trueState and falseState fields; no logic.
 */
using UnityEngine;

public class BaseCharactorTransition
{
  public BaseCharaterDecision decision;
  public BaseCharacterState trueState;
  public BaseCharacterState falseState;

  public BaseCharactorTransition()
  {

  }
}
