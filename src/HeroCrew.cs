/// <summary>
/// The heroes of one deck group, by place; NONE is an empty place.
/// </summary>
[System.Serializable]
public class HeroCrew
{
    public IDHeroes[] listHeroes = new IDHeroes[6];

    public bool IsCrewAvaiable()
    {
        for (int i = 0; i < listHeroes.Length; i++)
        {
            if (listHeroes[i] != IDHeroes.NONE)
                return true;
        }
        return false;
    }
}
