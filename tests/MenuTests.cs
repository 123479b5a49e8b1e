/*
 * Drives the main menu end to end through the real scene. Each test first writes a save the way an
 * earlier session would have left it, then starts the menu through TestHost. It advances engine
 * time with EngineHost, presses buttons by object name with Program.Click, and reads labels found
 * by name along with the save data. The save must be written before StartMenu, because the program
 * reads it at start. Save reads the live mapping held by MySaveManager, while SaveMapping.Load
 * shows what was actually stored, so the two are compared where persistence matters.
 */
using System.Linq;
using QFramework;
using QFramework.Example;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using valneza.com;
using Xunit;

// The main menu from the start: the real scene, the panels' data, taps on their buttons.
public class MenuTests : GameTest
{
    // A save written before the program starts, as a previous session would have left it.
    static SaveMapping Saved(long coins, long diamonds = 0, int level = 1)
    {
        // Called before the clock is read, because the top-bar test later compares whole-minute
        // timestamps exactly.
        TestHost.WaitIfTheMinuteEndsSoon();
        // Stamping the save with the current minute means zero minutes away by default; a test
        // subtracts from it to simulate time spent away.
        SaveMapping save = new SaveMapping { TimestampMinutes = MyTool.GetUnixStartToNowTimeTotalMinutes() };
        save.GoldCoin.Value = coins;
        save.Diamond.Value = diamonds;
        save.CurrentGameLevel.Value = level;
        return save;
    }

    /// <summary>
    /// GameObject.Find returns only an active object, the first one with that name, so a hidden or
    /// missing label ends in a NullReferenceException here, not a failed assertion.
    /// </summary>
    static string Text(string name)
    {
        return GameObject.Find(name).GetComponent<Text>().text;
    }

    /// <summary>
    /// This is the in-memory mapping, so it already reflects spending and upgrades before anything
    /// is written to storage.
    /// </summary>
    static SaveMapping Save => MySaveManager.Instance.SaveMapping;

    [Fact]
    public void TheLogoShowsFadesAndGivesWayToTheMainMenuWithOneOfTheMenuTracks()
    {
        // Engine time accumulates across the Run calls: the checks fall at 2.05 s, 2.25 s and 2.5
        // s after start.
        Scene.Start();
        EngineHost.Run(2.05f);
        ComLogoPanel logo = UIMgr.GetPanel<ComLogoPanel>();
        Assert.Equal(1f, logo.GetComponent<CanvasGroup>().alpha);
        Assert.Equal(GameState.LoadingLogoGameState, GameLoop.Instance.ReturnNowGameState());

        EngineHost.Run(0.2f);
        Assert.InRange(logo.GetComponent<CanvasGroup>().alpha, 0.01f, 0.99f);
        Assert.Null(UIMgr.GetPanel<MainPanel>());

        EngineHost.Run(0.25f);
        // Unity's overloaded == reports a destroyed object as null even though the C# reference is
        // still set, so Assert.Null would fail here.
        Assert.True(logo == null);
        Assert.Equal(new[] { "MainPanel" }, UIMgr.Panels.Select(p => p.name));
        Assert.Equal(GameState.MainMenuGameState, GameLoop.Instance.ReturnNowGameState());
        // The first AudioSource on the audio manager is treated as the music channel; the test
        // accepts any one of three track names rather than a single fixed one.
        AudioSource music = MyAudioManager.Instance.GetComponents<AudioSource>()[0];
        Assert.True(music.isPlaying);
        Assert.Contains(music.clip.name, new[] { "Be Faste", "Can't Stop Me", "Let's Rock (ver.1)" });
    }

    [Fact]
    public void TheTopBarShowsTheSaveGrantsTheTimeAwayAndAddsStaminaEveryMinute()
    {
        // 500 coins and 7 diamonds at level 1; stamina is set to 80 so the time-away gain is
        // visible against the 85 maximum.
        SaveMapping save = Saved(500, 7);
        save.PhysicalPower.Value = 80;
        // Moving the stored timestamp three minutes back stands in for a player who has been away
        // for three minutes.
        save.TimestampMinutes -= 3;
        save.Save();
        MainPanel panel = TestHost.StartMenu();

        Assert.Equal("500", Text("CoinLText"));
        Assert.Equal("7", Text("DiamandLText"));
        // Three minutes away: three stamina, and coins of min(3 * 100, 3 * 3600) at level 1 and
        // day-earning level 1, i.e. 300 * (1 + 1 + 1).
        Assert.Equal("83", Text("PhysicalPowerLText"));
        Assert.Equal(83f, panel.PhysicalPowerSlider.value);
        Assert.Equal(85f, panel.PhysicalPowerSlider.maxValue);
        Assert.Equal("900", Text("GetCoinCountMText"));
        // On start the stored timestamp advances by the three minutes away, so it equals the
        // current minute again and the same gap is not granted twice.
        Assert.Equal(save.TimestampMinutes + 3, SaveMapping.Load().TimestampMinutes);

        // The diamond label follows the value at once, 7 + 3 = 10, without a frame being stepped.
        CostSystem.Instance.AddConsumable(COSTTYPE.Diamond, 3);
        Assert.Equal("10", Text("DiamandLText"));

        // The countdown started when the panel opened (0.58 s before the end of StartMenu).
        EngineHost.Run(30f);
        // Thirty seconds into the one-minute countdown, the label shows the remaining time and the
        // single stamina point it will add.
        Assert.Equal("00:00:30 +1", Text("TimeSpanSText"));
        EngineHost.Run(30f);
        // At 60 s one stamina point is added, 83 → 84, still under the 85 cap, and the Load check
        // shows it is persisted straight away.
        Assert.Equal("84", Text("PhysicalPowerLText"));
        Assert.Equal(84f, panel.PhysicalPowerSlider.value);
        Assert.Equal(84, SaveMapping.Load().PhysicalPower.Value);
    }

    [Fact]
    public void MainWeaponUpgradesSpendTheShownCostAndTooFewCoinsOpenTheExchange()
    {
        Saved(1000).Save();
        TestHost.StartMenu();
        Program.Click("MainWeaponToggle");
        // Half a second lets the tab's open animation finish, so the element is checked at full
        // scale.
        EngineHost.Run(0.5f);
        Assert.Equal(Vector3.one, GameObject.Find("MainWeaponElement").transform.localScale);
        // Level-1 prices: 400 for the top row, 133 for the bottom row.
        Assert.Equal("400", Text("MainWeaponTopAddButtonSText"));
        Assert.Equal("133", Text("MainWeaponBottomAddButtonSText"));

        // Each rise costs the shown price; the new price shows red when the coins fall short of it.
        Program.Click("MainWeaponTopCommonAddLevelButton");
        Assert.Equal(2, Save.MainWeaponShootLv.Value);
        Assert.Equal(1000 - 400, Save.GoldCoin.Value);
        Assert.Equal("[Lv2]", Text("MainWeaponTopLevelMText"));
        // The next top price, 1200, is written in short form; it shows red because the remaining
        // 600 coins are less than 1200.
        Assert.Equal("1.2K", Text("MainWeaponTopAddButtonSText"));
        Assert.Equal(Color.red, GameObject.Find("MainWeaponTopAddButtonSText").GetComponent<Text>().color);
        Program.Click("MainWeaponBottomCommonAddLevelButton");
        Assert.Equal(2, Save.MainWeaponFireLv.Value);
        // 600 − 133 = 467; the next bottom price, 399, is three times 133.
        Assert.Equal(600 - 133, Save.GoldCoin.Value);
        Assert.Equal("[Lv2]", Text("MainWeaponBottomLevelMText"));
        Assert.Equal("4", Text("MainWeaponBottomCurrentMText"));
        Assert.Equal("399", Text("MainWeaponBottomAddButtonSText"));
        Assert.Equal("467", Text("CoinLText"));

        // With 467 coins against the 1.2K price, the click changes neither level nor coins and
        // opens the coin exchange panel instead.
        Program.Click("MainWeaponTopCommonAddLevelButton");
        Assert.Equal(2, Save.MainWeaponShootLv.Value);
        Assert.Equal(467, Save.GoldCoin.Value);
        Assert.NotNull(UIMgr.GetPanel<ExchangeCoinPanel>());
    }

    [Fact]
    public void AssistantTilesUnlockByLevelAndTheChosenWeaponIsUpgraded()
    {
        // Level 30 decides which tiles unlock; 20000 coins cover every purchase made later in the
        // test.
        Saved(20000, 0, 30).Save();
        TestHost.StartMenu();
        Program.Click("AssistantWeaponToggle");
        EngineHost.Run(0.5f);
        // The eight assistant tiles are read in child order, so index n is assistant weapon n.
        AssistantWeaponOpenImage[] tiles = GameObject.Find("AirPlaneBar3").GetComponentsInChildren<AssistantWeaponOpenImage>();
        // Thresholds 0, 5, 30, 45...: level 30 opens the first three.
        Assert.Equal(new[] { true, true, true, false, false, false, false, false }, tiles.Select(t => t.isUnLock.Value));
        // Restoring the saved tile neither plays its pick sound nor offers the free-try ad.
        Assert.True(tiles[0].selectToggle.isOn);
        Assert.DoesNotContain("siclone_extra_life", Output);
        Assert.DoesNotContain("Ad:", Output);

        // Invoking the mask button of locked tile 3 shows its unlock level, 45, in the pop tip.
        tiles[3].transform.Find("AssistantWeaponOpenMaskButton").GetComponent<Button>().onClick.Invoke();
        Assert.Equal("45", Text("PopTipContentLabelMText"));
        Assert.Equal("Unlocks at level", Text("PopTipsMText"));

        // Setting isOn from code still raises the toggle's change event, so the pick sound and the
        // save update run as they would on a tap.
        tiles[2].selectToggle.isOn = true;
        Assert.Contains("siclone_extra_life", Output);
        // The tiles act as one exclusive group: picking 2 turns 0 off.
        Assert.False(tiles[0].selectToggle.isOn);
        // Load shows the choice was written to storage at once.
        Assert.Equal(2, SaveMapping.Load().CurrentSelectAssistantWeapon.Value);
        // 6.5K is the level-1 strength price for weapon 2, and 6 is its current value.
        Assert.Equal("6.5K", Text("AssistantWeaponBottomAddButtonSText"));
        Assert.Equal("6", Text("AssistantWeaponBottomCurrentMText"));

        // After picking 0 and 2 again, a rise makes the coins emit twice: the spend and the new cost.
        tiles[0].selectToggle.isOn = true;
        tiles[2].selectToggle.isOn = true;
        long coins = Save.GoldCoin.Value;
        // A ReactiveProperty sends its current value on Subscribe, so starting at −1 makes that
        // first replay count as zero; only emissions caused by the click are counted.
        int emitted = -1;
        // The using block disposes the subscription, so only emissions during the click are
        // counted.
        using (Save.GoldCoin.Subscribe(_ => emitted++))
        {
            Program.Click("AssistantWeaponBottomCommonAddLevelButton");
        }
        Assert.Equal(2, emitted);
        Assert.Equal(2, Save.assistantWeapons[2].StrengthLv.Value);
        // 6500 is the 6.5K price shown before the click.
        Assert.Equal(coins - 6500, Save.GoldCoin.Value);
        Assert.Equal("[Lv2]", Text("AssistantWeaponBottomLevelMText"));
        Assert.Equal("12", Text("AssistantWeaponBottomCurrentMText"));
        // The level-2 price, 39K, is six times the level-1 price of 6500.
        Assert.Equal("39K", Text("AssistantWeaponBottomAddButtonSText"));

        Program.Click("AssistantWeaponTopCommonAddLevelButton");
        Assert.Equal(2, Save.assistantWeapons[2].FirePower.Value);
        // The fire-power rise costs 300 at level 1, taken after the 6500 already spent.
        Assert.Equal(coins - 6500 - 300, Save.GoldCoin.Value);
        Assert.Equal("[Lv2]", Text("AssistantWeaponTopLevelMText"));
        Assert.Equal("900", Text("AssistantWeaponTopAddButtonSText"));
        // Weapon 5's fire power costs the same sum, 300 + 600.
        Assert.Equal(900, UpgradeSystem.Instance.GetAssistantWeaponFirePowerMessage(5, 2).CostMoney);
        // Upgrades apply only to the selected weapon; weapon 0's fire power stays at 1.
        Assert.Equal(1, Save.assistantWeapons[0].FirePower.Value);
    }

    [Fact]
    public void EarningsUpgradesRaiseCoinValueAndDayEarning()
    {
        // 700 coins pay for two 300-coin rises with 100 left over.
        Saved(700).Save();
        TestHost.StartMenu();
        Program.Click("EarningsToggle");
        EngineHost.Run(0.5f);

        Program.Click("EarningsTopCommonAddLevelButton");
        Assert.Equal(2, Save.GoldCoinValueLv.Value);
        Assert.Equal("[Lv2]", Text("EarningsTopLevelMText"));
        // Coin value at level 2 is 12, and its next price is 900.
        Assert.Equal("12", Text("EarningsTopCurrentMText"));
        Assert.Equal("900", Text("EarningsTopAddButtonSText"));
        Program.Click("EarningsBottomCommonAddLevelButton");
        Assert.Equal(2, Save.DayEarningLv.Value);
        Assert.Equal("[Lv2]", Text("EarningsBottomLevelMText"));
        Assert.Equal("6", Text("EarningsBottomCurrentMText"));
        Assert.Equal(700 - 300 - 300, Save.GoldCoin.Value);
        EngineHost.Run(0.5f);
    }

    [Fact]
    public void UpgradesSelectionAndBalancesSurviveARestart()
    {
        Saved(30000, 4, 30).Save();
        TestHost.StartMenu();
        // The upgrade buttons are clicked right after their tab toggles, with no wait; only the
        // assistant tab gets half a second before its tiles are looked up.
        Program.Click("MainWeaponToggle");
        Program.Click("MainWeaponTopCommonAddLevelButton");
        Program.Click("EarningsToggle");
        Program.Click("EarningsBottomCommonAddLevelButton");
        Program.Click("AssistantWeaponToggle");
        EngineHost.Run(0.5f);
        // Tile 1 is unlocked at level 30, so selecting it is accepted.
        GameObject.Find("AirPlaneBar3").GetComponentsInChildren<AssistantWeaponOpenImage>()[1].selectToggle.isOn = true;
        Program.Click("AssistantWeaponTopCommonAddLevelButton");
        // The balance is taken after every spend, to be compared with the label after the restart.
        long coins = Save.GoldCoin.Value;

        // After the restart, Save refers to the mapping the program reloaded, so every check below
        // reads restored data.
        TestHost.Restart();
        Assert.Equal(2, Save.MainWeaponShootLv.Value);
        Assert.Equal(2, Save.DayEarningLv.Value);
        Assert.Equal(1, Save.CurrentSelectAssistantWeapon.Value);
        Assert.Equal(2, Save.assistantWeapons[1].FirePower.Value);
        Assert.Equal("[Lv2]", Text("MainWeaponTopLevelMText"));
        Assert.Equal("[Lv2]", Text("AssistantWeaponTopLevelMText"));
        // The coin label uses GetShortForNumber, so the expected text is built the same way rather
        // than written out.
        Assert.Equal(MyTool.GetShortForNumber(coins), Text("CoinLText"));
        Assert.Equal("4", Text("DiamandLText"));
        Assert.True(GameObject.Find("AirPlaneBar3").GetComponentsInChildren<AssistantWeaponOpenImage>()[1].selectToggle.isOn);
    }

    [Fact]
    public void TheStaminaCountdownRunsOnceAfterAnotherInitAndTabsAndCountdownStopWhenDestroyed()
    {
        Saved(1000).Save();
        MainPanel panel = TestHost.StartMenu();
        Text timer = GameObject.Find("TimeSpanSText").GetComponent<Text>();
        // Init starts a fresh one-minute countdown on the same label the panel's countdown already
        // drives.
        timer.transform.parent.GetComponent<MyTimeSpan>().Init(System.TimeSpan.FromMinutes(1), timer);
        EngineHost.Run(1.1f);
        // After 1.1 s of a fresh one-minute Init, exactly one second has been counted, so only the
        // new countdown writes to the label.
        Assert.Equal("00:00:59 +1", timer.text);

        Object.Destroy(panel.MainWeaponElement.gameObject);
        Object.Destroy(panel.EarningsElement.gameObject);
        // Destroying the tabs and the countdown object ends their subscriptions and timer.
        Object.Destroy(timer.transform.parent.gameObject);
        // Unity carries out Object.Destroy at the end of the frame, so one step is needed before
        // the values change.
        EngineHost.Step();
        Save.MainWeaponShootLv.Value = 5;
        Save.GoldCoinValueLv.Value = 5;
        EngineHost.Run(61f);
        // Both labels keep their earlier text after the levels change to 5, so the destroyed
        // elements no longer react.
        Assert.Equal(("[Lv1]", "[Lv1]"), (panel.MainWeaponElement.MainWeaponTopLevelMText.text, panel.EarningsElement.EarningsTopLevelMText.text));
        // Sixty-one seconds pass the countdown's one-minute mark, yet the label is unchanged.
        Assert.Equal("00:00:59 +1", timer.text);
    }
}
