/*
 * Intro state that clears the skeleton animation and plays the intro animation, then starts a
 * coroutine that waits timeIntro seconds before moving to moveToTowerState.
 */
using UnityEngine;
using System.Collections;

public class IntroStateCharacter : BaseCharacterState
{
  protected float timeIntro;

  public float disBlinkFisrt = 3;
  public IntroStateCharacter()
  {


  }

  public override void Init(BaseCharacterController characterController)
  {
    base.Init(characterController);
  }

  public override void StartState()
  {
    characterController.aniController.aniSkeleton.ClearState();
    characterController.aniController.SetAniIntro();
    StartCoroutine(ChangeStateMoveToTower());
  }

  protected virtual IEnumerator ChangeStateMoveToTower()
  {
    // Setting zero here discards any preset value, so the wait is always zero seconds.
    timeIntro = 0;
    yield return new WaitForSeconds(timeIntro);
    
    stateController.TransitionToState(stateController.moveToTowerState);
  }
}
