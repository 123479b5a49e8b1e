/*
 * Checks the small UI helper components one at a time. Each test builds a bare GameObject, adds
 * one component, steps the engine with EngineHost, and checks scale, position, alpha, text or
 * active state at chosen times. Track samples a value every frame to find the extremes of an
 * animation. Where a component reads a field when it is enabled, the object is kept inactive while
 * the field is set, then activated.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using valneza.com;
using Xunit;

public class UiHelperTests
{
    // Steps frames for that long and gives the lowest and highest value read after each frame.
    static (float min, float max) Track(float seconds, Func<float> read)
    {
        float min = float.MaxValue, max = float.MinValue;
        // The end time is taken on the unscaled clock, so a changed time scale does not change how
        // long the sampling lasts.
        float end = Time.unscaledTime + seconds;
        while (Time.unscaledTime < end)
        {
            EngineHost.Step();
            // read is called twice per frame, once for each bound, so it must have no side
            // effects; if seconds is zero or less, the loop never runs and the result is
            // (MaxValue, MinValue).
            min = Math.Min(min, read());
            max = Math.Max(max, read());
        }
        return (min, max);
    }

    [Fact]
    public void AutoShrinkToNormalPopsInFromEightyEightPercentOnEveryEnable()
    {
        TestHost.Fresh();
        var go = new GameObject("Panel");
        go.AddComponent<UIAutoShrinkToNormal>();
        // AddComponent runs the component's enable step at once, so the reduced scale is already
        // in place before any frame.
        Assert.Equal(0.88f, go.transform.localScale.x, 3);
        EngineHost.Run(0.25f);
        Assert.Equal(Vector3.one, go.transform.localScale);

        go.SetActive(false);
        go.SetActive(true);
        // Re-enabling starts the pop again from 0.88, not from the last scale.
        Assert.Equal(0.88f, go.transform.localScale.x, 3);
    }

    [Fact]
    public void ButtonShrinkRestoreDipsOnClickAndComesBackToFullSize()
    {
        TestHost.Fresh();
        var go = new GameObject("Button", typeof(Button));
        go.AddComponent<UIButtonAndToggleShrinkRestore>();
        Button button = go.GetComponent<Button>();
        // Adding the component switches the button's own transition off.
        Assert.Equal(Selectable.Transition.None, button.transition);

        button.onClick.Invoke();
        // The dip to 0.88 and the return to full size both happen within 0.2 s of the click.
        var (min, _) = Track(0.2f, () => go.transform.localScale.x);
        Assert.Equal(0.88f, min, 2);
        Assert.Equal(Vector3.one, go.transform.localScale);
    }

    [Theory]
    [InlineData(typeof(UIFadeAndAddCanvasGroup), 0.35f)]
    [InlineData(typeof(UIFadeInAndAddCanvasGroup), 0.45f)]
    public void FadeInAddsACanvasGroupAndFadesFromZeroOnEachEnable(Type fader, float duration)
    {
        TestHost.Fresh();
        var go = new GameObject("Panel");
        go.AddComponent(fader);
        CanvasGroup group = go.GetComponent<CanvasGroup>();
        // One tenth of a second before the stated duration, the fade is only part done; 0.05 s
        // after it, alpha is full.
        EngineHost.Run(duration - 0.1f);
        Assert.InRange(group.alpha, 0.01f, 0.99f);
        EngineHost.Run(0.15f);
        Assert.Equal(1f, group.alpha);

        go.SetActive(false);
        // Disabling sets alpha to zero at once, so the next enable fades from zero again.
        Assert.Equal(0f, group.alpha);
        go.SetActive(true);
        EngineHost.Run(duration + 0.05f);
        Assert.Equal(1f, group.alpha);
    }

    [Fact]
    public void FadeOutHidesTheObjectAfterItsFadeAndLeavesItOpaqueForNextTime()
    {
        TestHost.Fresh();
        var go = new GameObject("Stars");
        var fade = go.AddComponent<UIFadeOutAndAddCanvasGroup>();
        CanvasGroup group = go.GetComponent<CanvasGroup>();

        fade.StarFade();
        // The fade lasts between 0.3 and 0.5 s; it then hides the object and puts alpha back to 1.
        EngineHost.Run(0.3f);
        Assert.True(go.activeSelf);
        Assert.InRange(group.alpha, 0.01f, 0.99f);
        EngineHost.Run(0.2f);
        Assert.False(go.activeSelf);
        Assert.Equal(1f, group.alpha);
    }

    [Fact]
    public void OnlyMoveGoesToStartPlusOffsetAndHomingReturnsAndHides()
    {
        TestHost.Fresh();
        var go = new GameObject("Stars", typeof(RectTransform));
        var rect = (RectTransform)go.transform;
        // The start position is set, and the offset assigned while inactive, before the component
        // is first enabled.
        rect.anchoredPosition = new Vector2(0, 100);
        go.SetActive(false);
        var move = go.AddComponent<UIOnlyMove>();
        move.offset = new Vector2(0, 50);
        go.SetActive(true);

        move.StartMove();
        EngineHost.Run(0.4f);
        // Start plus offset: 100 + 50 = 150.
        Assert.Equal(new Vector2(0, 150), rect.anchoredPosition);
        move.Homing();
        EngineHost.Run(0.4f);
        Assert.Equal(new Vector2(0, 100), rect.anchoredPosition);
        // Homing ends at the start position and deactivates the object.
        Assert.False(go.activeSelf);
    }

    [Fact]
    public void PanelBackgroundFadesToHalfWhenShownAndClearsWhenHidden()
    {
        TestHost.Fresh();
        var go = new GameObject("BG", typeof(Image));
        go.AddComponent<UIPanelBGAddDepth>();
        Image image = go.GetComponent<Image>();
        EngineHost.Run(0.45f);
        // The background reaches half alpha within 0.45 s.
        Assert.Equal(0.5f, image.color.a, 3);

        go.SetActive(false);
        EngineHost.Step();
        // After hiding and one frame, the background is fully clear.
        Assert.Equal(0f, image.color.a);
    }

    [Fact]
    public void RandomScaleIsOneUniformValueWithinTheOffset()
    {
        TestHost.Fresh();
        var go = new GameObject("Star");
        go.SetActive(false);
        // With offsetScale 0.5 set before enabling, the scale lies between 0.5 and 1.5, the same
        // on every axis.
        go.AddComponent<UIRandomScale>().offsetScale = 0.5f;
        go.SetActive(true);
        Vector3 scale = go.transform.localScale;
        Assert.InRange(scale.x, 0.5f, 1.5f);
        Assert.Equal(scale.x, scale.y);
        Assert.Equal(scale.x, scale.z);
    }

    [Fact]
    public void SeesawSwingsTwentyDegreesEachWayAfterTwoSecondsThenSettles()
    {
        TestHost.Fresh();
        var go = new GameObject("Icon", typeof(RectTransform));
        go.AddComponent<UISeesaw>();
        // eulerAngles.z is in [0, 360), so values over 180 are shifted down, e.g. 340 → −20.
        Func<float> angle = () => go.transform.eulerAngles.z > 180 ? go.transform.eulerAngles.z - 360 : go.transform.eulerAngles.z;

        // For the first 1.9 s the icon stays at 0 degrees.
        var (restMin, restMax) = Track(1.9f, angle);
        Assert.Equal(0f, restMin);
        Assert.Equal(0f, restMax);
        // In the next 1.8 s it reaches +20 and −20, and it is back at 0 when sampling ends, 3.7 s
        // after start.
        var (min, max) = Track(1.8f, angle);
        Assert.Equal(20f, max, 1);
        Assert.Equal(-20f, min, 1);
        Assert.Equal(0f, angle(), 1);
    }

    [Fact]
    public void ShrinkAndMoveYGoesUpAtAThirdSizeAndBack()
    {
        TestHost.Fresh();
        var go = new GameObject("LevelBar", typeof(RectTransform));
        var rect = (RectTransform)go.transform;
        rect.anchoredPosition = new Vector2(0, 100);
        var bar = go.AddComponent<UIShrinkAndMoveY>();

        bar.AnimationShrinkMove();
        EngineHost.Run(0.85f);
        Assert.Equal(0.35f, rect.localScale.x, 3);
        // After 0.85 s the bar is at 0.35 scale and the raised height; AnimationBigMove then
        // returns both scale and y to their starting values.
        Assert.Equal(504.3f, rect.anchoredPosition.y, 2);
        bar.AnimationBigMove();
        EngineHost.Run(0.85f);
        Assert.Equal(Vector3.one, rect.localScale);
        Assert.Equal(100f, rect.anchoredPosition.y, 2);
    }

    [Fact]
    public void TipBobsUpSixteenAndBackEverySecond()
    {
        TestHost.Fresh();
        var go = new GameObject("Tip", typeof(RectTransform));
        var rect = (RectTransform)go.transform;
        rect.anchoredPosition = new Vector2(0, 100);
        go.AddComponent<UITipUpDownAnimation>();

        var (_, max) = Track(0.6f, () => rect.anchoredPosition.y);
        // The tip peaks 16 above its start of 100 within 0.6 s, is back at 100 by about 0.98 s,
        // and then rises again.
        Assert.Equal(116f, max, 2);
        EngineHost.Run(0.38f);
        Assert.Equal(100f, rect.anchoredPosition.y, 0);
        var (_, again) = Track(0.6f, () => rect.anchoredPosition.y);
        Assert.Equal(116f, again, 2);
    }

    [Fact]
    public void ScaleChangeStartsHiddenAndReplaysBigAndSmall()
    {
        TestHost.Fresh();
        var go = new GameObject("Element");
        var change = go.AddComponent<ScaleChange>();
        EngineHost.Run(0.4f);
        // Without any call the element stays at zero scale.
        Assert.Equal(Vector3.zero, go.transform.localScale);

        // Big and small can be replayed in any order, each finishing within 0.35 s.
        change.ChangeBig();
        EngineHost.Run(0.35f);
        Assert.Equal(Vector3.one, go.transform.localScale);
        change.ChangeSmall();
        EngineHost.Run(0.35f);
        Assert.Equal(Vector3.zero, go.transform.localScale);
        change.ChangeBig();
        EngineHost.Run(0.35f);
        Assert.Equal(Vector3.one, go.transform.localScale);
    }

    [Fact]
    public void ChangeBigToNormalPopsToOnePointThreeTwoAndBack()
    {
        TestHost.Fresh();
        var go = new GameObject("CoinImage");
        go.AddComponent<GameObjectChangeBigToNormal>().Animation();
        var (_, max) = Track(0.25f, () => go.transform.localScale.x);
        // The pop peaks at 1.32 and ends back at full size, all within 0.25 s.
        Assert.Equal(1.32f, max, 2);
        Assert.Equal(Vector3.one, go.transform.localScale);
    }

    [Fact]
    public void VerticalGradientColoursTheTopAndBottomCornersOfEachCharacter()
    {
        TestHost.Fresh();
        var go = new GameObject("Title");
        var gradient = go.AddComponent<TextVerticalGradientTwoColor>();
        // After the gradient is added, a Text exists on the object for the gradient to colour.
        Assert.NotNull(go.GetComponent<Text>());
        var vh = new VertexHelper();
        var quads = new List<UIVertex>();
        // Twelve vertices form two characters of six each, two triangles per character quad.
        for (int i = 0; i < 12; i++)
        {
            quads.Add(new UIVertex { color = Color.white });
        }
        vh.AddUIVertexTriangleStream(quads);

        gradient.ModifyMesh(vh);
        var result = new List<UIVertex>();
        vh.GetUIVertexStream(result);
        Color32 top = Color.red, bottom = Color.green;
        // Per character, vertices 0, 1 and 5 get the top colour and 2, 3 and 4 get the bottom; red
        // and green are the component's defaults.
        var expected = new[] { top, top, bottom, bottom, bottom, top };
        for (int i = 0; i < 12; i++)
        {
            // i % 6 is a vertex's position inside its character, so both characters are checked
            // against the same pattern.
            Assert.Equal(expected[i % 6], result[i].color);
        }
    }

    [Fact]
    public void TextLocalizationShowsTheTableTextOfItsIdInTheSavedLanguage()
    {
        TestHost.Fresh();
        ALLEVEX allevex = ALLEVEX.Instance;
        // The saved language key picks which column of the table the label shows.
        MySaveManager.Instance.SaveMapping.LanguageKey = 6;
        var go = new GameObject("Label", typeof(Text));
        go.SetActive(false);
        // The ID is set while the label is inactive, so the lookup on enable uses it.
        go.AddComponent<TextLocalization>().ID = 238;
        go.SetActive(true);
        Assert.Equal("Superrückstoß", go.GetComponent<Text>().text);

        var missing = new GameObject("Label", typeof(Text));
        missing.SetActive(false);
        // An ID that is not in the table makes the label show its fixed placeholder text.
        missing.AddComponent<TextLocalization>().ID = -1;
        missing.SetActive(true);
        Assert.Equal("代替文本", missing.GetComponent<Text>().text);
    }

    [Fact]
    public void ButtonInteractiveCtrlSwitchesTheButton()
    {
        TestHost.Fresh();
        var go = new GameObject("UpgradeButton", typeof(Button));
        var ctrl = go.AddComponent<ButtonInteractiveCtrl>();
        ctrl.SetInteractive(false);
        Assert.False(go.GetComponent<Button>().interactable);
        ctrl.SetInteractive(true);
        Assert.True(go.GetComponent<Button>().interactable);
    }

    [Fact]
    public void VipPlayersNeverSeeTheObject()
    {
        TestHost.Fresh();
        var shown = new GameObject("AdButton");
        shown.AddComponent<IsShowGameObjectWithVIP>();
        Assert.True(shown.activeSelf);

        // The VIP flag is read on enable, so the object has to be re-enabled before it hides
        // itself.
        MySaveManager.Instance.SaveMapping.IsVip = true;
        shown.SetActive(false);
        shown.SetActive(true);
        Assert.False(shown.activeSelf);
    }

    [Fact]
    public void BackgroundSpriteFollowsTheLevelReachedAtStart()
    {
        TestHost.Fresh();
        MySaveManager.Instance.SaveMapping.CurrentGameLevel.Value = 600;
        var go = new GameObject("Background", typeof(SpriteRenderer));
        var sprites = new[] { "a", "b", "c", "d" };
        // The sprites are loaded from Resources by name and assigned before the first frame; with
        // level 600 saved, the third one, "c", is chosen.
        go.AddComponent<ImageAutomaticallyChangesWithSceneLevel>().spreites =
            Array.ConvertAll(sprites, n => Resources.Load<Sprite>(n));
        EngineHost.Step();
        Assert.Equal("c", go.GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void GoodsMessageTipShowsAMessageAndClearsItAfterTwoSeconds()
    {
        TestHost.Fresh();
        var go = new GameObject("ItemGoodsMessageTips", typeof(Text));
        go.AddComponent<ItemGoodsMessageTips>();
        Text text = go.GetComponent<Text>();

        // The component on this object serves as Instance, so the message goes to this label.
        ItemGoodsMessageTips.Instance.SetContentStrValue("+100");
        EngineHost.Run(2f);
        // The message is still shown at 2 s and cleared by 2.2 s.
        Assert.Equal("+100", text.text);
        EngineHost.Run(0.2f);
        Assert.Equal(string.Empty, text.text);
    }

    [Fact]
    public void GoodsBornAnimationRisesByTheOffsetAndFallsBack()
    {
        TestHost.Fresh();
        var go = new GameObject("Coin");
        go.AddComponent<GoodsBornAnimation>().PlayBornAnimation(1f, new Vector3(0, 1, 0));
        var (_, top) = Track(0.55f, () => go.transform.position.y);
        // The object rises 0.35 above its start of y = 1 and settles back on the start by about
        // 1.05 s.
        Assert.Equal(1.35f, top, 3);
        EngineHost.Run(0.5f);
        Assert.Equal(new Vector3(0, 1, 0), go.transform.position);
    }

    [Fact]
    public void ClockCountsSecondsAsMinutesAndSeconds()
    {
        TestHost.Fresh();
        var go = new GameObject("Clock", typeof(Text));
        var clock = go.AddComponent<Clock>();
        // The timer runs only once the test starts its coroutine.
        clock.StartCoroutine(clock.StartTimer());
        EngineHost.Run(9.5f);
        // Seconds are counted whole, so 9.5 s shows as 9 and 65.5 s as one minute and five
        // seconds.
        Assert.Equal("00:09", go.GetComponent<Text>().text);
        EngineHost.Run(56f);
        Assert.Equal("01:05", go.GetComponent<Text>().text);
    }
}
