/*
 * Abstract behaviour whose Act subclasses implement; Init must run first to bind the controller
 * and set isInit.
 */
using UnityEngine;

public abstract class BaseCharacterAction : MonoBehaviour
{
  protected BaseCharacterController characterController;

  protected bool isInit;
  public abstract void Act();

    public void Init(BaseCharacterController controller)
    {
        characterController = controller;
        isInit = true;
    }

    public virtual void StartAction()
    {
    }

}
