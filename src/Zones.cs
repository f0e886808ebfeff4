/*
 * A zone asset holding its levels; progress is read and written through Constant using keys built
 * from nameOfZone.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "ScriptableObject/Zone", fileName = "NewZone.asset")]
public class Zones : ScriptableObject
{
    public Level[] _levels;
    public string nameOfZone;
    public string describsion;

    public Level GetCurrentLv { get => _levels[Constant.GetInt(nameOfZone)]; }

    public int currentLvIndex { get => Constant.GetInt(nameOfZone); set => Constant.SetInt(nameOfZone, value); }

    public int StarOfLvl(int i)
    {
        // An index past the end returns -1 instead of a lookup.
        if (i >= _levels.Length) return -1;
        // The per-level key appends the index, so zone "A" level 2 uses "A2".
        return Constant.GetLevel(nameOfZone + i);
    }

    public bool isDoneZone()
    {
        for(int i = 0; i< _levels.Length; i++)
        {
            // The zone counts as done only when every level stores 3; an empty level array returns
            // true.
            if (Constant.GetLevel(nameOfZone + i) != 3)
                return false;
        }
        return true;
    }
}
