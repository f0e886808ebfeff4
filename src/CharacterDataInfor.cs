/// <summary>
/// A card's descriptive properties; nothing reads any yet.
/// </summary>
[System.Serializable]
public class CharacterDataInfor
{
}
