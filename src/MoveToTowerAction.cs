/*
 * Act plays the move animation and drives the rigidbody horizontally at infoParameter.speed.
 */
using UnityEngine;

public class MoveToTowerAction : BaseCharacterAction
{
  protected Vector2 velocity = new Vector2(0, 0);
  public MoveToTowerAction()
  {

  }

  public override void StartAction()
  {
  }

  public override void Act()
  {
    characterController.aniController.SetAniMove();
    // Direction -1 moves right (speed 2 gives x = 2); every other value gives x = -2.
    if (characterController.direction == -1)
    {
      velocity.x = characterController.infoParameter.speed;
    }
    else
    {
      velocity.x = -characterController.infoParameter.speed;
    }
    characterController.rig2d.velocity = velocity;
  }

}
