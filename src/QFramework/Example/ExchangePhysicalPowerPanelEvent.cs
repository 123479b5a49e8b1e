namespace QFramework.Example
{
    /// <summary>
    /// Events ExchangePhysicalPowerPanel listens to: 3003 is ALLEVEX's reply to a
    /// diamond-for-stamina request (DTPUIEvent.DiamondsForPhysicalPowerConsume).
    /// </summary>
    public enum ExchangePhysicalPowerPanelEvent
    {
        ConsumptionFeedback = 3003,
    }
}
