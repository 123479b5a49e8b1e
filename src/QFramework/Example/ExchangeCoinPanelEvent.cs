namespace QFramework.Example
{
    /// <summary>
    /// Events ExchangeCoinPanel listens to: 3001 is ALLEVEX's reply to a diamond-for-coin request
    /// (DTPUIEvent.DiamondsForGoldCoinConsume).
    /// </summary>
    public enum ExchangeCoinPanelEvent
    {
        ConsumptionFeedback = 3001,
    }
}
