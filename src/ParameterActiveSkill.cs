/// <summary>
/// A passive bonus skill of a hero: its name id and its base rate.
/// </summary>
[System.Serializable]
public class ParameterActiveSkill
{
    public string idPassive;
    public float parameter;
}
