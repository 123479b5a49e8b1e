using UnityEngine;
using UnityEngine.UI;
using valneza.com;
using Xunit;

public class ComponentTests
{
    [Fact]
    public void SettingsSlidersShowTheLiveVolumesAndSaveThemWhenClosed()
    {
        TestHost.Fresh();
        var panel = new GameObject("OPTSon");
        // The panel stays inactive until both sliders are assigned and wired, so what it does on
        // activation already finds them.
        panel.SetActive(false);
        var options = panel.AddComponent<OPTSonSystem>();
        options.musicSlider = new GameObject("Music", typeof(Slider)).GetComponent<Slider>();
        options.soundSlider = new GameObject("Sound", typeof(Slider)).GetComponent<Slider>();
        options.musicSlider.onValueChanged.AddListener(options.MusicChange);
        options.soundSlider.onValueChanged.AddListener(options.SoundChange);
        panel.SetActive(true);
        Assert.Equal(0.4f, options.musicSlider.value);
        Assert.Equal(0.9f, options.soundSlider.value);

        options.musicSlider.value = 0.1f;
        options.soundSlider.value = 0f;
        Assert.Equal(0.1f, MyAudioManager.GetInstance().musicVolume);
        Assert.Equal(0f, MyAudioManager.GetInstance().soundVolume);
        panel.SetActive(false);
        SaveMapping saved = SaveMapping.Load();
        // 0.1f widened to double is about 0.10000000149, so an exact match would fail and 5
        // decimal places absorb it; 0 converts exactly, so the sound volume is compared exactly.
        Assert.Equal(0.1, saved.musicVolume, 5);
        Assert.Equal(0.0, saved.soundVolume);
    }

    [Fact]
    public void LookAtTargetTurnsTheUpAxisToTheTarget()
    {
        TestHost.Fresh();
        var go = new GameObject("Missile");
        go.transform.position = new Vector3(1, 1, 0);
        go.AddComponent<LookAtTargetBy2D>().LookAtTarget(new Vector3(4, 5, 0));
        // From (1, 1, 0) to (4, 5, 0) the offset is (3, 4, 0) with length 5, so the up vector
        // should point along (0.6, 0.8).
        Vector3 up = go.transform.up;
        Assert.Equal(0.6f, up.x, 4);
        Assert.Equal(0.8f, up.y, 4);
    }

    [Fact]
    public void RigidbodySwitchFreezesTheBodyByMakingItKinematic()
    {
        TestHost.Fresh();
        var go = new GameObject("Plane", typeof(Rigidbody2D));
        var sw = go.AddComponent<RigidbodySwitch>();
        Rigidbody2D body = go.GetComponent<Rigidbody2D>();
        sw.SetCanMove(false);
        Assert.Equal(RigidbodyType2D.Kinematic, body.bodyType);
        sw.SetCanMove(true);
        Assert.Equal(RigidbodyType2D.Dynamic, body.bodyType);
    }

    [Fact]
    public void ParticleStartSizeGrowsWithTheLevel()
    {
        TestHost.Fresh();
        MySaveManager.Instance.SaveMapping.CurrentGameLevel.Value = 500;
        var go = new GameObject("Explosion", typeof(ParticleSystem));
        go.AddComponent<PSChangeStartSizeBySceneLevel>().SetSize();
        Assert.Equal(0.55f, go.GetComponent<ParticleSystem>().startSize, 4);
    }

    [Fact]
    public void ParticleEffectsModeFlattensChildEffectsAndMutesWithTheSoundSetting()
    {
        TestHost.Fresh();
        MySaveManager.Instance.SaveMapping.soundVolume = 0;
        var effect = new GameObject("Effect", typeof(AudioSource));
        effect.SetActive(false);
        var sparks = new GameObject("Sparks", typeof(ParticleSystem)).GetComponent<ParticleSystem>();
        sparks.transform.SetParent(effect.transform);
        // Gravity is set to 1 before the component is added, so the 0 asserted below comes from
        // the component.
        sparks.gravityModifier = 1f;
        effect.AddComponent<ParticleEffectsMode>();
        effect.SetActive(true);
        Assert.Equal(0f, effect.GetComponent<AudioSource>().volume);
        Assert.Equal(0f, sparks.gravityModifier);
        Assert.Equal("Effect", sparks.GetComponent<Renderer>().sortingLayerName);

        MySaveManager.Instance.SaveMapping.soundVolume = 0.3;
        // The object is cycled off and on so the component meets the new setting again; a nonzero
        // sound setting is expected to give full volume 1 rather than the stored 0.3.
        effect.SetActive(false);
        effect.SetActive(true);
        Assert.Equal(1f, effect.GetComponent<AudioSource>().volume);
    }

    [Fact]
    public void AutoRotateTurnsFourDegreesAFrameFromHalfATurn()
    {
        TestHost.Fresh();
        var go = new GameObject("Sword");
        go.AddComponent<AutoRotate2>().IsAuto = true;
        EngineHost.Step();
        EngineHost.Step();
        EngineHost.Step();
        // Three steps end at 188, which is 180 plus two turns of 4 degrees.
        Assert.Equal(188f, go.transform.localEulerAngles.z, 3);
    }

    [Fact]
    public void AddHpHealsTheEnemyEveryCdSecondsWhileSwitchedOn()
    {
        TestHost.Fresh();
        var go = new GameObject("Enemy", typeof(CircleCollider2D));
        new GameObject("Canvas").transform.SetParent(go.transform);
        new GameObject("HpText", typeof(Text)).transform.SetParent(go.transform.Find("Canvas"));
        go.SetActive(false);
        var enemy = go.AddComponent<Enemy>();
        var addHp = go.AddComponent<AddHP>();
        addHp.Init(5, 1f);
        go.SetActive(true);

        // Not yet switched on, two seconds bring no change from 0.
        EngineHost.Run(2f);
        Assert.Equal(0, enemy.Ehp);
        addHp.Switch(true);
        // Debug.LogException in these stubs prints lines beginning "Exception: ", so this checks
        // the run's printed output for logged exceptions, not only for thrown ones.
        Assert.DoesNotContain(TestHost.Printed(() => EngineHost.Run(2.5f)), line => line.Contains("Exception"));
        // 10 is two gains of 5 within 2.5 s, one per elapsed second.
        Assert.Equal(10, enemy.Ehp);
        Assert.Equal("10", go.transform.Find("Canvas/HpText").GetComponent<Text>().text);
        addHp.Switch(false);
        EngineHost.Run(2f);
        Assert.Equal(10, enemy.Ehp);

        // Added to the active enemy, it wakes before Init, as usual.
        var second = go.AddComponent<AddHP>();
        second.Init(5, 1f);
        second.Switch(true);
        EngineHost.Run(1.5f);
        // One more gain of 5 within 1.5 s takes 10 to 15; the first AddHP is switched off, so only
        // the second adds.
        Assert.Equal(15, enemy.Ehp);
    }

    [Fact]
    public void CircleMoveGoesOutByItsOffsetFromTheStartAndBack()
    {
        TestHost.Fresh();
        var go = new GameObject("Drone");
        go.transform.position = new Vector3(1, 0, 0);
        go.SetActive(false);
        go.AddComponent<Object2DCricleMove>().Offset = new Vector2(2, 0);
        go.SetActive(true);
        // Five seconds out, five back.
        EngineHost.Run(4.95f);
        // Starting at x = 1 with an offset of (2, 0), the far point is x = 3.
        Assert.Equal(3f, go.transform.position.x, 2);
        EngineHost.Run(5f);
        Assert.Equal(1f, go.transform.position.x, 2);
    }

    [Fact]
    public void DiamondSpawnEffectSpawnsNothingAndDoesNotThrow()
    {
        TestHost.Fresh();
        var effect = new GameObject("EffectDiamondSpawn").AddComponent<FlyItemSpawnEffect>();
        effect.costType = COSTTYPE.Diamond;
        // Record.Exception gives null when the call throws nothing.
        Assert.Null(Record.Exception(() => effect.SetNum(3)));
    }

    [Fact]
    public void TestShootsOnTheFirstFrameAndThenEveryTwoSeconds()
    {
        TestHost.Fresh();
        var go = new GameObject("Gun");
        int shots = 0;
        go.AddComponent<Test>().action = () => shots++;
        EngineHost.Step();
        Assert.Equal(1, shots);
        EngineHost.Run(1.9f);
        Assert.Equal(1, shots);
        EngineHost.Run(2.3f);
        // The first frame, then 1.9 s and 2.3 s make about 4.2 s in all, passing the 2 s and 4 s
        // marks for two more shots, 3 in all.
        Assert.Equal(3, shots);
    }
}
