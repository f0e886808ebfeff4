/// <summary>
/// The player's numbers stored through Constant.
/// </summary>
public enum USER_DATA
{
    USER_DATA_COINS,
    USER_DATA_GEM,
    USER_DATA_CURRENT_STAMINA,
    USER_DATA_MAX_STAMINA,
    USER_DATA_PLAYER_EXP,
    USER_DATA_LEVEL,
    USER_DATA_VIP_LEVEL,
    USER_DATA_COIN_EXCHANGE_TIME,
    USER_DATA_STAMINA_EXCHANGE_TIME
}
