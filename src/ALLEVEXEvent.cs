/// <summary>
/// Event ids for save mapping, audio and the two diamond exchange panels, bracketed by Start 15002
/// and End 15011.
/// </summary>
public enum ALLEVEXEvent
{
    Start = 15002,

    SaveMappingChanged = 15003,
    AudioChanged = 15004,

    DiamondsForGoldCoinConsume=15005,
    DiamondsForGoldCoinAdd=15006,
    ExchangeCoinPanelHide=15007,

    DiamondsForPhysicalPowerConsume=15008,
    DiamondsForPhysicalPowerAdd=15009,
    ExchangePhysicalPowerPanelHide=15010,

    End = 15011,
}
