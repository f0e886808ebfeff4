/*
 * Base for lobby badges: Start asks IsAllowNotice once and either shows the badge or calls
 * WaitForShow. Both hooks are empty here.
 */
using UnityEngine;

public class LobbyNotification : MonoBehaviour
{
    void Start()
    {
        if (!IsAllowNotice())
        {
            WaitForShow();
            return;
        }
        ShowNotification();
    }

    public virtual bool IsAllowNotice()
    {
        return false;
    }

    public virtual void ShowNotification()
    {

    }

    public virtual void WaitForShow()
    {

    }

}
