/*
 * Drives the entry into the fight and the player's weapons through the menu's Start button and
 * simulated touch movement. NowState reads the current state from the GameLoop singleton. Swipe
 * holds a touch delta for a number of seconds and then releases it, so the player moves, and the
 * main weapon fires, only during a swipe. Bullets are counted by their component types across the
 * whole scene.
 */
using System;
using QFramework;
using QFramework.Example;
using UnityEngine;
using valneza.com;
using Xunit;

public class FightWeaponTests : GameTest
{
    /// <summary>
    /// A rightward delta of 60; negated, it swipes left.
    /// </summary>
    static readonly Vector2 ToRight = new Vector2(60, 0);

    static GameState NowState()
    {
        return MonoSingleton<GameLoop>.Instance.ReturnNowGameState();
    }

    static void Swipe(Vector2 delta, float seconds)
    {
        EngineHost.SetTouch(delta);
        EngineHost.Run(seconds);
        // Releasing the touch is what lets the later standing-still checks see no new shots.
        EngineHost.SetTouch(null);
    }

    [Fact]
    public void StartSpendsFiveStaminaAndEntersTheFightOrOpensTheStaminaExchange()
    {
        MainPanel panel = TestHost.StartMenu();
        SaveMapping save = MySaveManager.Instance.SaveMapping;
        Assert.Equal(GameState.MainMenuGameState, NowState());

        save.PhysicalPower.Value = 4;
        panel.StartGameButton.onClick.Invoke();
        // Four is below the five that Start costs, so the stamina exchange opens, nothing is
        // spent, and the game stays in the menu.
        Assert.NotNull(UIMgr.GetPanel<ExchangePhysicalPowerPanel>());
        Assert.Equal(4, save.PhysicalPower.Value);
        Assert.Equal(GameState.MainMenuGameState, NowState());

        save.PhysicalPower.Value = 85;
        float barY = panel.CoinImage.transform.parent.localPosition.y;
        panel.StartGameButton.onClick.Invoke();
        // 85 − 5 = 80, and the fight begins at once.
        Assert.Equal(80, save.PhysicalPower.Value);
        Assert.Equal(GameState.GameFightState, NowState());
        Assert.True(panel.NumberOfStars.gameObject.activeSelf);

        EngineHost.Run(1.2f);
        // After 1.2 s the coin bar has moved by UILeaveOffsetY (to two places), the Start button
        // has shrunk to zero, and the level bar has begun to shrink.
        Assert.Equal(barY + Consts.UILeaveOffsetY, panel.CoinImage.transform.parent.localPosition.y, 2);
        Assert.Equal(0f, panel.StartGameButton.transform.localScale.x, 3);
        Assert.True(panel.LevelBar.transform.localScale.x < 1f);
    }

    [Fact]
    public void ASwipeMovesThePlayerWithinItsBoundsAndTheMainWeaponFiresWhileItMoves()
    {
        MainPanel panel = TestHost.StartMenu();
        // Level 10 gives the main weapon two muzzles.
        MySaveManager.Instance.SaveMapping.CurrentGameLevel.Value = 10;
        panel.StartGameButton.onClick.Invoke();
        EngineHost.Run(1.2f);
        Transform player = GameObject.FindWithTag("MyPlayer").transform;
        // The player starts at (0, −3, 0) and nothing has been fired yet.
        Assert.Equal(new Vector3(0, -3, 0), player.position);
        Assert.Empty(UnityEngine.Object.FindObjectsOfType<MainBullet>());

        // Well under the 0.43 s cooldown of shooting level 1: one shot of two bullets.
        Swipe(new Vector2(0, -60), 0.3f);
        // The downward swipe stops at y −4.85, the player's lower bound.
        Assert.Equal(new Vector3(0, -4.85f, 0), player.position);
        Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<MainBullet>().Length);

        // Standing still fires nothing.
        EngineHost.Run(0.3f);
        Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<MainBullet>().Length);

        // The upgrade buff gives 23 muzzles and the fill-in buff a 0.08 s cooldown from the next
        // shot on (the 0.43 s countdown still runs first).
        ALLEVEX.Instance.IsWeaponUpgrades.Value = true;
        ALLEVEX.Instance.IsFilllnThePlayKing.Value = true;
        Swipe(new Vector2(0, -60), 0.6f);
        // The two bullets already in the scene are left out of the count.
        int bullets = UnityEngine.Object.FindObjectsOfType<MainBullet>().Length - 2;
        Assert.Equal(0, bullets % 23);
        // A whole number of 23-bullet shots, at least four of them, fired within the 0.6 s swipe.
        Assert.True(bullets >= 4 * 23, "bullets: " + bullets);

        Swipe(ToRight, 0.3f);
        // The rightward swipe stops at x 2.69, the right bound.
        Assert.Equal(new Vector3(2.69f, -4.85f, 0), player.position);
    }

    [Fact]
    public void EachSelectedAssistantWeaponFamilyPutsItsBulletsInPlay()
    {
        MainPanel panel = TestHost.StartMenu();
        panel.StartGameButton.onClick.Invoke();
        EngineHost.Run(1.2f);
        GameObject player = GameObject.FindWithTag("MyPlayer");
        // Rotating shoots during its first out-and-back run (2.4 s to 4.8 s after the scene
        // starts); the swords fly their path and keep the player invincible; the hammer has
        // pushed the ball up; the link line runs through both planes.
        Func<bool>[] inPlay =
        {
            () => UnityEngine.Object.FindObjectsOfType<BulletRotating>().Length > 0,
            () => UnityEngine.Object.FindObjectsOfType<BulletCandy>().Length > 0,
            () => UnityEngine.Object.FindObjectsOfType<BulletBomb>().Length > 0,
            () => UnityEngine.Object.FindObjectsOfType<BulletLaser>().Length > 0,
            () => player.transform.Find("Sword0/SwordL").localPosition.y > 0 && player.GetComponent<MyPlayer>().IsInvincible,
            () => Array.Exists(UnityEngine.Object.FindObjectsOfType<BulletPushBall>(), b => b.transform.position.y > -2f),
            () => player.transform.Find("Ligature0").GetComponent<LineRenderer>().GetPosition(2) == GameObject.FindWithTag("CyClycPlane").transform.position,
            () => UnityEngine.Object.FindObjectsOfType<BulletTailAfter>().Length > 0,
        };
        // Each index selects the family whose check sits at the same place in inPlay, so the two
        // must stay in the same order. The swipes alternate right and left, so the player keeps
        // moving and firing, and each check runs half a second after its family is chosen.
        for (int family = 0; family < 8; family++)
        {
            MySaveManager.Instance.SaveMapping.CurrentSelectAssistantWeapon.Value = family;
            Swipe(family % 2 == 0 ? ToRight : -ToRight, 0.5f);
            Assert.True(inPlay[family](), "family " + family);
        }
    }
}
