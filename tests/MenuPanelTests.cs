/*
 * Each test starts the menu with StartMenu, optionally seeding the save first, and presses buttons
 * with Tap. Balances are read from the live save, and reread with SaveMapping.Load where it
 * matters that they were stored. Restart rebuilds the menu from what was saved, to show that
 * settings and earnings survive. The exchange panels change balances as soon as their + and −
 * buttons are pressed; Exchange keeps the trade, while closing the panel reverses it.
 */
using QFramework;
using QFramework.Example;
using UnityEngine;
using UnityEngine.UI;
using valneza.com;
using Xunit;
using static TestHost;

/// <summary>
/// The menu's exchange, settings and reward panels, driven through MainPanel's buttons from the start.
/// </summary>
public class MenuPanelTests : GameTest
{
    /// <summary>
    /// Read on every use, so it follows the current save after a Restart.
    /// </summary>
    static SaveMapping Save => MySaveManager.Instance.SaveMapping;

    [Fact]
    public void CoinExchangeSpendsDiamondsKeepsTheTradeOnExchangeAndUndoesItOnClose()
    {
        MainPanel main = StartMenu(s => { s.Diamond.Value = 3; s.GoldCoin.Value = 100; });
        Tap(main.CoinAddButton);
        var panel = UIMgr.GetPanel<ExchangeCoinPanel>();
        // Opening the panel changes nothing yet.
        Assert.Equal(100L, Save.GoldCoin.Value);

        // At level 1 a diamond buys (1 + 1) * 5 = 10 coins.
        Tap(panel.AddButton);
        Tap(panel.AddButton);
        // Two adds: 3 − 2 = 1 diamond and 100 + 2 × 10 = 120 coins, and the panel shows 2 diamonds
        // for 20 coins.
        Assert.Equal((1L, 120L), (Save.Diamond.Value, Save.GoldCoin.Value));
        Assert.Equal(("2", "20"), (panel.DamandCountText.text, panel.CoinCountText.text));
        // One step back returns a diamond and its 10 coins.
        Tap(panel.ReduceButton);
        Assert.Equal((2L, 110L), (Save.Diamond.Value, Save.GoldCoin.Value));
        Assert.Equal("1", panel.DamandCountText.text);
        Tap(panel.ExChangeButton);
        Assert.False(panel.gameObject.activeSelf);
        Assert.Equal((2L, 110L), (Save.Diamond.Value, Save.GoldCoin.Value));
        Assert.Equal(("2", "110"), (main.DiamandLText.text, main.CoinLText.text));

        Tap(main.CoinAddButton);
        // Reopening starts the counter at 0 again.
        Assert.Equal("0", panel.DamandCountText.text);
        Tap(panel.AddButton);
        Assert.Equal((1L, 120L), (Save.Diamond.Value, Save.GoldCoin.Value));
        // Closing undoes only the trade made since the panel opened, leaving 2 diamonds and 110
        // coins.
        Tap(panel.SetPanelCloseArea);
        Assert.False(panel.gameObject.activeSelf);
        Assert.Equal((2L, 110L), (Save.Diamond.Value, Save.GoldCoin.Value));
        Assert.Equal(2L, SaveMapping.Load().Diamond.Value);

        // At level 2 a diamond buys 15 coins, and closing takes the same 15 back.
        Save.CurrentGameLevel.Value = 2;
        Tap(main.CoinAddButton);
        Tap(panel.AddButton);
        Assert.Equal((1L, 125L), (Save.Diamond.Value, Save.GoldCoin.Value));
        Tap(panel.SetPanelCloseArea);
        Assert.Equal((2L, 110L), (Save.Diamond.Value, Save.GoldCoin.Value));
    }

    [Fact]
    public void StaminaExchangeSpendsDiamondsKeepsTheTradeOnExchangeAndUndoesItOnClose()
    {
        MainPanel main = StartMenu(s => { s.Diamond.Value = 2; s.PhysicalPower.Value = 10; });
        Tap(main.PhysicalPowerAddButton);
        var panel = UIMgr.GetPanel<ExchangePhysicalPowerPanel>();

        // A diamond buys 25 stamina.
        Tap(panel.AddButton);
        Tap(panel.AddButton);
        // 10 + 2 × 25 = 60 stamina, no diamonds left, and the menu label follows at once.
        Assert.Equal((0L, 60L), (Save.Diamond.Value, Save.PhysicalPower.Value));
        Assert.Equal(("2", "50"), (panel.DamandCountText.text, panel.PhysicalPowerCountText.text));
        Assert.Equal("60", main.PhysicalPowerLText.text);
        Tap(panel.ReduceButton);
        // One step back: 1 diamond and 35 stamina.
        Assert.Equal((1L, 35L), (Save.Diamond.Value, Save.PhysicalPower.Value));
        Tap(panel.ExChangeButton);
        Assert.False(panel.gameObject.activeSelf);
        Assert.Equal((1L, 35L), (Save.Diamond.Value, Save.PhysicalPower.Value));

        Tap(main.PhysicalPowerAddButton);
        Tap(panel.AddButton);
        Assert.Equal((0L, 60L), (Save.Diamond.Value, Save.PhysicalPower.Value));
        Tap(panel.SetPanelCloseArea);
        Assert.Equal((1L, 35L), (Save.Diamond.Value, Save.PhysicalPower.Value));
        // The stamina slider shows the restored 35.
        Assert.Equal(35f, main.PhysicalPowerSlider.value);
    }

    [Fact]
    public void ExchangesRefuseWhatTheBalancesCannotPayAndLeaveThemAsTheyWere()
    {
        MainPanel main = StartMenu(s => { s.GoldCoin.Value = 7; });
        Tap(main.CoinAddButton);
        var coins = UIMgr.GetPanel<ExchangeCoinPanel>();
        Tap(coins.AddButton);
        Tap(coins.ReduceButton);
        // With no diamonds the add does nothing, and the counter never goes below 0.
        Assert.Equal("0", coins.DamandCountText.text);
        Tap(coins.SetPanelCloseArea);
        Assert.Equal((0L, 7L), (Save.Diamond.Value, Save.GoldCoin.Value));

        // Stamina is full (85): no room for 25 more, so the diamond is kept.
        Save.Diamond.Value = 4;
        Tap(main.PhysicalPowerAddButton);
        var stamina = UIMgr.GetPanel<ExchangePhysicalPowerPanel>();
        Tap(stamina.AddButton);
        Assert.Equal("0", stamina.DamandCountText.text);
        Tap(stamina.ExChangeButton);
        Assert.Equal((4L, 85L), (Save.Diamond.Value, Save.PhysicalPower.Value));

        // Trading back 10 coins or 25 stamina that are not there gives no diamond.
        Save.PhysicalPower.Value = 20;
        Assert.False(CostSystem.Instance.DiamondsForGoldCoin(1));
        Assert.False(CostSystem.Instance.DiamondsForPhysicalPower(1));
        // Both trades return false and every balance is left as it was.
        Assert.Equal((4L, 7L, 20L), (Save.Diamond.Value, Save.GoldCoin.Value, Save.PhysicalPower.Value));
    }

    [Fact]
    public void SettingsTogglesAreSavedAndShownAgainAfterARestart()
    {
        MainPanel main = StartMenu();
        Tap(main.SetButton);
        var panel = UIMgr.GetPanel<SetPanel>();
        // Audio and shake mode start switched on.
        Assert.True(panel.AudioToggle.isOn);
        Assert.True(panel.ShakeModeToggle.isOn);

        Tap(panel.AudioToggle);
        Tap(panel.ShakeModeToggle);
        // Turning them off saves both volumes as 0 and shake mode as off, and the audio manager
        // takes the zero volumes at once.
        Assert.Equal((0d, 0d, false), (SaveMapping.Load().musicVolume, SaveMapping.Load().soundVolume, SaveMapping.Load().IsShakeMode.Value));
        Assert.Equal((0f, 0f), (MyAudioManager.GetInstance().musicVolume, MyAudioManager.GetInstance().soundVolume));
        Tap(panel.SetPanelCloseArea);
        Assert.False(panel.gameObject.activeSelf);

        // After a restart the audio manager starts from the saved zero volumes and the toggles
        // show off.
        main = Restart();
        Assert.Equal((0f, 0f), (MyAudioManager.GetInstance().musicVolume, MyAudioManager.GetInstance().soundVolume));
        Tap(main.SetButton);
        panel = UIMgr.GetPanel<SetPanel>();
        Assert.False(panel.AudioToggle.isOn);
        Assert.False(panel.ShakeModeToggle.isOn);
        Tap(panel.AudioToggle);
        // Turning audio back on saves music at 0.4 and sound at 0.9.
        Assert.Equal((0.4f, 0.9f), ((float)SaveMapping.Load().musicVolume, (float)SaveMapping.Load().soundVolume));

        main = Restart();
        Assert.Equal((0.4f, 0.9f), (MyAudioManager.GetInstance().musicVolume, MyAudioManager.GetInstance().soundVolume));
        Tap(main.SetButton);
        Assert.True(UIMgr.GetPanel<SetPanel>().AudioToggle.isOn);
    }

    [Fact]
    public void IdleCoinButtonFillsEveryTenSecondsAndPaysOnATap()
    {
        MainPanel main = StartMenu(s => s.GoldCoin.Value = 5);
        GetCoinButton button = main.GetCoinButton;
        Assert.Equal("0", button.GetCoinCountMText.text);

        // The logo left the menu at 2.4 s; each lap pays (1 + 1) * 20 + 1 * 20 = 60 at level 1.
        EngineHost.Run(5);
        // Halfway through the lap the fill is about half and nothing is paid yet.
        Assert.InRange(button.RotateImage.fillAmount, 0.3f, 0.7f);
        Assert.Equal("0", button.GetCoinCountMText.text);
        EngineHost.Run(5);
        // At ten seconds the lap completes and 60 is shown.
        Assert.Equal("60", button.GetCoinCountMText.text);

        Tap(button.GetComponent<Button>());
        Assert.Equal(5L + 60, Save.GoldCoin.Value);
        Assert.Equal("0", button.GetCoinCountMText.text);
        // The tap pays at once, and no DayEarningsPanel opens.
        Assert.Null(UIMgr.GetPanel<DayEarningsPanel>());

        // Day-earning level 2 pays (1 + 1) * 20 + 2 * 20 = 80 from the next lap.
        Save.DayEarningLv.Value = 2;
        EngineHost.Run(10);
        Assert.Equal("80", button.GetCoinCountMText.text);
    }

    [Fact]
    public void OfflineEarningsOpenDayEarningsWhoseButtonsPayOnceOrThreeTimesAfterTheAd()
    {
        // Thirty minutes away: 30 stamina and min(3 * 3000, 3 * 108000) = 9000 coins at level 1.
        WaitIfTheMinuteEndsSoon();
        int away = MyTool.GetUnixStartToNowTimeTotalMinutes() - 30;
        MainPanel main = StartMenu(s => { s.TimestampMinutes = away; s.PhysicalPower.Value = 10; });
        // 10 + 30 minutes of stamina = 40.
        Assert.Equal(40L, Save.PhysicalPower.Value);
        // 9000 coins, shown in short form.
        Assert.Equal("9K", main.GetCoinButton.GetCoinCountMText.text);

        Tap(main.GetCoinButton.GetComponent<Button>());
        var panel = UIMgr.GetPanel<DayEarningsPanel>();
        // The single bar shows 9K and the x3 bar 27K.
        Assert.Equal(("9K", "27K"), (panel.DayEarningOneMText.text, panel.DayEarningThreeMText.text));
        Tap(panel.DayEarningsPanelOneBarButton);
        // The single bar pays 9000 at once and closes the panel.
        Assert.Equal(9000L, Save.GoldCoin.Value);
        Assert.False(panel.gameObject.activeSelf);
        Assert.Equal("0", main.GetCoinButton.GetCoinCountMText.text);

        // Away again: the x3 bar pays only once the rewarded video has played (1 s).
        Save.TimestampMinutes = away;
        MySaveManager.Instance.Save();
        main = Restart();
        Tap(main.GetCoinButton.GetComponent<Button>());
        panel = UIMgr.GetPanel<DayEarningsPanel>();
        Tap(panel.DayEarningsPanelThreeBarButton);
        EngineHost.Run(0.9f);
        // Nothing is paid at 0.9 s; by 1.1 s the ad has played and 27000 more has arrived.
        Assert.Equal(9000L, Save.GoldCoin.Value);
        EngineHost.Run(0.2f);
        Assert.Equal(9000L + 27000, Save.GoldCoin.Value);
        Assert.False(panel.gameObject.activeSelf);
    }

    [Fact]
    public void FiveDiamondButtonPaysFiveDiamondsAfterTheAd()
    {
        MainPanel main = StartMenu(s => s.Diamond.Value = 1);
        // The menu shows it on a 15% roll when it is entered; here it is shown as that roll would.
        main.FieveDiamandImage.Show();
        Tap(main.FieveDiamandImage.FieveDiamandClickGetButton);
        EngineHost.Run(0.9f);
        // Nothing at 0.9 s; by 1.1 s the 5 diamonds have been paid, 1 + 5 = 6.
        Assert.Equal(1L, Save.Diamond.Value);
        EngineHost.Run(0.2f);
        Assert.Equal(6L, Save.Diamond.Value);
        Assert.Equal("6", main.DiamandLText.text);
        // Once it has paid, the offer is hidden.
        Assert.False(main.FieveDiamandImage.gameObject.activeSelf);
    }
}
