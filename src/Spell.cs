/*
 * Fires its behaviour's special action once per enable, on the first frame a behaviour exists.
 */
using UnityEngine;

public class Spell : BaseCharacter {
    private bool isSkilled;

    void OnEnable()
    {
        isSkilled = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (_CurrentBehavior == null)
            return;

        if (isSkilled)
            return;

        isSkilled = true;
        _CurrentBehavior.OnActiveSpecial();
    }
}
