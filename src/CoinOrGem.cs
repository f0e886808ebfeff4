/// <summary>
/// The currency a price is paid in: coins or gems.
/// </summary>
public enum CoinOrGem
{
    COIN,
    GEM
}
