/// <summary>
/// Replies that ALLEVEX sends back to the exchange panels. The ids are the ones the panels listen
/// on: 3001 for ExchangeCoinPanel and 3003 for ExchangePhysicalPowerPanel.
/// </summary>
public enum DTPUIEvent
{
    DiamondsForGoldCoinConsume = 3001,
    DiamondsForPhysicalPowerConsume = 3003,
}
