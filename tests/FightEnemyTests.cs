/*
 * Plays the fight from the menu and checks enemy spawning, hits, the special enemy kinds, props,
 * reviving and winning. Each test advances the engine frame by frame through EngineHost.
 * StartFight taps Start and asserts the fight state after one frame. Spawn builds an enemy
 * directly, tied to the live spawner, and Live finds the active spawned copies of a prefab by
 * name. The class is also a message receiver, so coin landings are counted in coinsLanded. Dispose
 * fails the test if the captured output shows a tap that found nothing to click.
 */
using System.Linq;
using QFramework;
using QFramework.Example;
using UnityEngine;
using valneza.com;
using Xunit;

public class FightEnemyTests : GameTest, IMsgReceiver
{
    /// <summary>
    /// Counts CoinFlyOverMSGSmall messages once the first test registers for them; xUnit makes a
    /// new instance per test, so it starts at zero each time.
    /// </summary>
    int coinsLanded;

    // Every tap must find its button shown.
    public override void Dispose()
    {
        base.Dispose();
        Assert.DoesNotContain("nothing to click", Output);
    }

    // From the start: past the logo, Start pressed, one frame of fight.
    static MainPanel StartFight()
    {
        MainPanel panel = TestHost.StartMenu();
        Program.Click("StartGameButton");
        EngineHost.Step();
        // Checking the state here means every later assertion starts from a running fight; if
        // Start were refused, as it is with too little stamina, the test stops at this point.
        Assert.Equal(GameState.GameFightState, GameLoop.Instance.ReturnNowGameState());
        return panel;
    }

    // As EnemySpawn.BrithEnemy does, at a chosen point, standing still.
    static Enemy Spawn(string name, Vector3 position, long hp)
    {
        Enemy enemy = ALLEVEXFactorys.GetAssetFactory().LoadEffect(name, position, Quaternion.identity).GetComponent<Enemy>();
        // Passing EnemySpawn.Instance and Consts.EnemyChildCount ties the enemy to the live
        // spawner, so its death spawns children and counts toward the kill target, which the later
        // tests rely on.
        enemy.EnemyInit(hp, 100, EnemySpawn.Instance, Consts.EnemyChildCount, 0f, position);
        return enemy;
    }

    static GameObject[] Live(string prefab)
    {
        // Unity names instantiated copies with a "(Clone)" suffix, so Live("StarCoin") matches
        // "StarCoin(Clone)" but never the prefab itself, and activeInHierarchy drops copies that
        // have been switched off.
        return UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.gameObject)
            .Where(go => go.name == prefab + "(Clone)" && go.activeInHierarchy).ToArray();
    }

    static MyPlayer Player()
    {
        // Looks the player up by tag on each call, so it finds whichever player is current; it
        // throws if no object carries the tag.
        return GameObject.FindWithTag("MyPlayer").GetComponent<MyPlayer>();
    }

    [Fact]
    public void EnemiesSpawnFromThePointsMoveAndDieToBulletsPayingCoinsThatFlyToTheHud()
    {
        MainPanel panel = StartFight();
        // Set before any frame of shooting, so every shot in this test uses fire level 12.
        MySaveManager.Instance.SaveMapping.MainWeaponFireLv.Value = 12;
        // Registered before any kill, so no landing message is missed; the count is only checked
        // at the end, once the coins have had time to fly.
        MsgDispatcher.RegisterLogicMsg(this, Consts.CoinFlyOverMSGSmall, _ => coinsLanded++);
        // The spawn points are the first five children of Other/EnemyBrith, and an enemy's
        // parentBrithPos must equal one of them exactly.
        Vector3[] points = Enumerable.Range(0, 5).Select(i => GameObject.Find("Other/EnemyBrith").transform.GetChild(i).position).ToArray();

        EngineHost.Run(2f);
        // After two seconds the spawner has placed its first row; indexing Enemys[0] would throw
        // if it had not.
        Enemy first = EnemySpawn.Instance.Enemys[0];
        Assert.Contains(first.parentBrithPos, points);
        // Level 1 draws its row from the first three rules: only general and fade enemies.
        Assert.All(EnemySpawn.Instance.Enemys, e => Assert.Matches("^Enemy(General|Fade)2?\\(Clone\\)$", e.name));
        // Being lower than its spawn point shows the enemy has moved down since it appeared.
        Assert.True(first.transform.position.y < first.parentBrithPos.y);
        Assert.Equal(MyTool.GetShortForNumber(first.Ehp), first.transform.Find("Canvas/HpText").GetComponent<UnityEngine.UI.Text>().text);

        // The player sweeps side to side, so its weapons fire: hits show in the HP text, kills pay
        // their coins into the fight earnings.
        var hpAtSpawn = new System.Collections.Generic.Dictionary<Enemy, long>();
        bool hitShown = false;
        // Runs at most 1200 frames and stops early once until returns true. The touch x is +6
        // while i / 60 % 2 is 0 (frames 0–59, 120–179 and so on) and −6 otherwise, so the player
        // keeps sweeping and firing. After each frame it records the first HP seen for each active
        // enemy, and sets hitShown once a still-active enemy has lost HP and its text shows the
        // lower value.
        void Fight(System.Func<bool> until)
        {
            for (int i = 0; i < 1200 && !until(); i++)
            {
                EngineHost.SetTouch(new Vector2(i / 60 % 2 == 0 ? 6f : -6f, 0f));
                EngineHost.Step();
                foreach (Enemy e in EnemySpawn.Instance.Enemys.Where(e => e.gameObject.activeSelf))
                {
                    hpAtSpawn.TryAdd(e, e.Ehp);
                    hitShown |= e.Ehp < hpAtSpawn[e] && e.hpText.text == MyTool.GetShortForNumber(e.Ehp);
                }
            }
            // Releasing the touch stops the player, so later frames do not keep moving it.
            EngineHost.SetTouch(null);
        }
        Fight(() => panel.TempGetCoin.Value > 0);
        long perKill = UpgradeSystem.Instance.GetEnemyFixedCoinNum(UpgradeSystem.Instance.GetDropCoin());
        // Every kill pays the same amount, so the earnings must be a whole multiple of perKill:
        // with perKill 5, a total of 15 (three kills) passes and 12 fails.
        Assert.True(panel.TempGetCoin.Value > 0 && panel.TempGetCoin.Value % perKill == 0, panel.TempGetCoin.Value + " by " + perKill);
        // The fight earnings text shows the same total in MyTool's short number form.
        Assert.Equal(MyTool.GetShortForNumber(panel.TempGetCoin.Value), panel.NumberOfStars.FightEarningNumSText.text);
        Assert.NotEmpty(Live("EffectConfettiBlastRainbow"));
        Assert.NotEmpty(Live("StarCoin"));
        // A death leaves three EnemyAddSelfHP children, which leave none of their own.
        Enemy[] children = Live("EnemyAddSelfHP").Select(go => go.GetComponent<Enemy>()).ToArray();
        Assert.True(children.Length >= 3);
        // Damage equal to the child's own Ehp kills it in one hit; it is switched off at once, and
        // the live count drops by exactly one, so it spawned no children of its own.
        children[0].BeInjured(children[0].Ehp);
        Assert.False(children[0].gameObject.activeSelf);
        Assert.Equal(children.Length - 1, Live("EnemyAddSelfHP").Length);
        // The first phase stops at the first coin, before any non-lethal hit need have been seen,
        // so the fight goes on until a surviving enemy shows a lowered HP.
        Fight(() => hitShown);
        Assert.True(hitShown);

        // Two more seconds give the flying coins time to reach the HUD and send their landing
        // messages.
        EngineHost.Run(2f);
        Assert.True(coinsLanded > 0);
    }

    [Fact]
    public void FadeAndInvincibleEnemiesHideAndShrugOffHitsForThreeOfEverySixSeconds()
    {
        StartFight();
        Enemy fade = Spawn("EnemyFade", new Vector3(-1, 2, 0), 1000);
        Enemy invincible = Spawn("EnemyInvincible", new Vector3(1, 2, 0), 1000);
        // At 6.1 s the clock is just into the hiding half of the cycle: the fade enemy's sprite is
        // off and its HP text is blank, and a hit of 10 leaves the invincible enemy at 1000.
        EngineHost.Run(6.1f);
        Assert.False(fade.GetComponent<SpriteRenderer>().enabled);
        Assert.Equal("", fade.hpText.text);
        invincible.BeInjured(10);
        Assert.Equal(1000, invincible.Ehp);
        // At 9.1 s that half has ended: the sprite is back, and the same hit now takes the
        // invincible enemy from 1000 to 990.
        EngineHost.Run(3f);
        Assert.True(fade.GetComponent<SpriteRenderer>().enabled);
        invincible.BeInjured(10);
        Assert.Equal(990, invincible.Ehp);
    }

    [Fact]
    public void BigAndSmallEnemyGrowsAndShrinksInTurnFromItsPrefabScale()
    {
        StartFight();
        Enemy enemy = Spawn("EnemyBigAndSamll", new Vector3(0, 2, 0), 1000);
        // Samples the scale at 4.9 s and 8.7 s, one in each phase; the test does not fix which
        // sample is the big one, only that both sizes appear.
        EngineHost.Run(4.9f);
        float first = enemy.transform.localScale.x;
        EngineHost.Run(3.8f);
        float[] scales = { first, enemy.transform.localScale.x };
        // With a prefab scale of 0.35, grown is 0.35 × 1.2 = 0.42 and shrunk is 0.35 × 0.7 =
        // 0.245, each matched within 0.01.
        Assert.Contains(scales, scale => System.Math.Abs(scale - 0.35f * 1.2f) < 0.01f);
        Assert.Contains(scales, scale => System.Math.Abs(scale - 0.35f * 0.7f) < 0.01f);
    }

    [Fact]
    public void BombEnemyNearThePlayerExplodesAfterOneSecond()
    {
        StartFight();
        Vector3 player = Player().transform.position;
        // One unit to the right of the player is near enough for the bomb to arm.
        Enemy bomb = Spawn("EnemyBombBomb", player + new Vector3(1f, 0, 0), 1000);
        // Still present at 0.9 s; gone by 1.1 s, leaving its explosion effect behind.
        EngineHost.Run(0.9f);
        Assert.True(bomb.gameObject.activeSelf);
        EngineHost.Run(0.2f);
        Assert.False(bomb.gameObject.activeSelf);
        Assert.NotEmpty(Live("EffectBombBombMagicSoftExplosionYellow"));
        // The player still has the full 3 HP after the blast.
        Assert.Equal(3, Player().HP.Value);
    }

    [Fact]
    public void BulletEnemyDiesIntoFourBulletsGoingLeftRightUpAndDown()
    {
        StartFight();
        // With 10 HP, the hit of 10 on the next line kills it at once.
        Enemy enemy = Spawn("EnemyBombBullet", new Vector3(0, 1, 0), 10);
        enemy.BeInjured(10);
        EngineHost.Run(0.5f);
        // Each bullet's offset from the death point after 0.5 s; one must lead in each direction,
        // more than 0.5 along its axis and under 0.01 off it.
        Vector3[] moves = Live("BulletEnemyBomb").Select(go => go.transform.position - new Vector3(0, 1, 0)).ToArray();
        Assert.Equal(4, moves.Length);
        Assert.Contains(moves, m => m.x < -0.5f && System.Math.Abs(m.y) < 0.01f);
        Assert.Contains(moves, m => m.x > 0.5f && System.Math.Abs(m.y) < 0.01f);
        Assert.Contains(moves, m => m.y > 0.5f && System.Math.Abs(m.x) < 0.01f);
        Assert.Contains(moves, m => m.y < -0.5f && System.Math.Abs(m.x) < 0.01f);
    }

    [Fact]
    public void CollectedPropTurnsItsFlagOnShowsItsTipAndLastsTenSecondsOfFight()
    {
        MainPanel panel = StartFight();
        MyPlayer player = Player();
        // Invincible, so nothing in the fight can end the run during the ten-second wait.
        player.IsInvincible = true;
        // The prop is created on top of the player, so a single step collects it and removes it
        // from the scene.
        ALLEVEXFactorys.GetAssetFactory().LoadEffect("PropOpenFire", player.transform.position, Quaternion.identity);
        EngineHost.Step();
        Assert.True(ALLEVEX.Instance.IsOpenFire.Value);
        Assert.Empty(Live("PropOpenFire"));
        PropTipsItem tip = panel.PropTips.GetComponentInChildren<PropTipsItem>();
        Assert.Equal("Full Firepower", tip.transform.Find("TriangularBackground/PropIconLabelMText").GetComponent<UnityEngine.UI.Text>().text);
        // 9.8 s after pickup the flag still holds, and by 10.2 s it has cleared.
        EngineHost.Run(9.8f);
        Assert.True(ALLEVEX.Instance.IsOpenFire.Value);
        EngineHost.Run(0.4f);
        Assert.False(ALLEVEX.Instance.IsOpenFire.Value);
    }

    [Fact]
    public void AtOneHpTheReviveOfferCountsDownToALossOrRevivesThroughTheAd()
    {
        MainPanel panel = StartFight();
        MyPlayer player = Player();
        // From the full 3 HP, two damage leaves 1, and the next frame opens the revive offer.
        player.BeInjured(2);
        EngineHost.Step();
        Assert.Equal(GameState.ResurgenceState, GameLoop.Instance.ReturnNowGameState());
        Assert.True(panel.Resurgence.gameObject.activeSelf);
        // 1.2 s into the offer the countdown reads 1; two seconds later it has run out and the
        // game is lost.
        EngineHost.Run(1.2f);
        Assert.Equal("1", panel.Resurgence.ResurgenceLabelSText.text);
        EngineHost.Run(2f);
        Assert.Equal(GameState.GameLoseState, GameLoop.Instance.ReturnNowGameState());
        Assert.False(panel.Resurgence.gameObject.activeSelf);

        // The result screen's collect button leads back to the menu, where the next fight starts.
        EngineHost.Run(2f);
        // Two seconds after the loss the result screen is showing.
        Assert.True(panel.CommonUIElement.gameObject.activeSelf);
        Program.Click("DayEarningsPanelOneBarButton");
        EngineHost.Run(1.2f);
        Assert.Equal(GameState.MainMenuGameState, GameLoop.Instance.ReturnNowGameState());
        Program.Click("StartGameButton");
        EngineHost.Step();
        // The next fight starts the player back at 3 HP.
        Assert.Equal(3, player.HP.Value);
        player.BeInjured(2);
        EngineHost.Step();
        // This time the revive is taken; after 1.2 s the fight resumes at full HP and the offer
        // has closed.
        Program.Click("ResurgenceButton");
        EngineHost.Run(1.2f);
        Assert.Equal(GameState.GameFightState, GameLoop.Instance.ReturnNowGameState());
        Assert.Equal(3, player.HP.Value);
        Assert.False(panel.Resurgence.gameObject.activeSelf);
    }

    [Fact]
    public void ReachingTheKillTargetWinsRaisesTheLevelGrantsStaminaAndPaysTheLuckyMultiple()
    {
        MainPanel panel = StartFight();
        SaveMapping save = MySaveManager.Instance.SaveMapping;
        // Balances are taken before the win, so the stamina reward and the coin payout can be
        // measured as differences.
        long stamina = save.PhysicalPower.Value;
        long gold = save.GoldCoin.Value;
        // A level bar taken away before the level changes is no longer written to.
        UnityEngine.UI.Text levelText = panel.LevelBar.CurrentLevelText;
        UnityEngine.Object.Destroy(panel.LevelBar.gameObject);
        // With a target of 2, the first enemy's death leaves the fight running, and killing one of
        // its children wins.
        EnemySpawn.Instance.TargetCount = 2;
        Spawn("EnemyGeneral", new Vector3(0, 2, 0), 10).BeInjured(10);
        EngineHost.Step();
        Assert.Equal(GameState.GameFightState, GameLoop.Instance.ReturnNowGameState());
        Enemy child = Live("EnemyAddSelfHP")[0].GetComponent<Enemy>();
        // A child of the 10-HP enemy has 5 HP.
        Assert.Equal(5, child.Ehp);
        child.BeInjured(child.Ehp);
        EngineHost.Step();
        Assert.Equal(GameState.GameWinState, GameLoop.Instance.ReturnNowGameState());
        Assert.Equal(2, save.CurrentGameLevel.Value);
        // The destroyed bar's text still reads the old level, 1.
        Assert.Equal("1", levelText.text);
        // The win grants 5 stamina.
        Assert.Equal(stamina + 5, save.PhysicalPower.Value);
        // The other children die with the win and pay nothing more.
        Assert.Empty(Live("EnemyAddSelfHP"));
        long earned = panel.TempGetCoin.Value;
        Assert.True(earned > 0);

        EngineHost.Run(2f);
        Assert.True(panel.GameWinImage.gameObject.activeSelf);
        // The lucky button shows by chance (15%); pressed here as if it had shown.
        panel.LuckWareButton.onClick.Invoke();
        EngineHost.Run(1.2f);
        long paid = save.GoldCoin.Value - gold;
        // The gold paid must be a whole multiple of the fight earnings, from 2 to 7 times: with
        // earned 40, 120 (×3) passes and 100 fails.
        Assert.True(paid % earned == 0 && paid / earned >= 2 && paid / earned <= 7, paid + " for " + earned);
        EngineHost.Run(1.2f);
        // After the payout the game returns to the menu and the win image is hidden.
        Assert.Equal(GameState.MainMenuGameState, GameLoop.Instance.ReturnNowGameState());
        Assert.False(panel.GameWinImage.gameObject.activeSelf);
    }
}
