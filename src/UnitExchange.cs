/// <summary>
/// Two values, Coin and Stamina, that this type can name.
/// </summary>
public enum UnitExchange
{
    Coin,
    Stamina
}
