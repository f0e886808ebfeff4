/// <summary>
/// An enemy of a level; nothing reads any yet.
/// </summary>
[System.Serializable]
public class EnemyData
{
}
