/*
 * Tests the game manager, audio, save data, language dropdown and on-screen log directly on a
 * fresh host, without going through the menu. Components are attached to new GameObjects and
 * frames are advanced with EngineHost.Step. Saved values are reread with SaveMapping.Load, to show
 * they reached storage and not only memory.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using valneza.com;
using Xunit;

public class ManagerTests
{
    [Fact]
    public void PauseStopsScaledTimeAndMusicAndResumeBringsThemBack()
    {
        TestHost.Fresh();
        var manager = new GameObject("GameManager").AddComponent<MyGameManager>();
        MyAudioManager.GetInstance().PlayMusic("TownTheme");
        AudioSource music = MyAudioManager.GetInstance().GetComponent<AudioSource>();
        // Printed captures what the block writes, so an exception inside pause or resume shows up
        // in the lines checked afterwards.
        string[] printed = TestHost.Printed(() =>
        {
            manager.PauseGame();
            EngineHost.Step();
            // While paused, both the time scale and the frame delta are zero and the music has
            // stopped.
            Assert.Equal((0f, 0f, false), (Time.timeScale, Time.deltaTime, music.isPlaying));
            manager.ResumeGame();
            EngineHost.Step();
        });
        // After resuming, a frame takes the host's normal frame time again.
        Assert.Equal((1f, EngineHost.FrameTime, true), (Time.timeScale, Time.deltaTime, music.isPlaying));
        Assert.DoesNotContain(printed, line => line.Contains("Exception"));
    }

    [Fact]
    public void GameOverRecordsTheTimeAndGameWinAlsoRaisesTheLevel()
    {
        TestHost.Fresh();
        var manager = new GameObject("GameManager").AddComponent<MyGameManager>();
        // Taken before GameOver, so the saved timestamp is either now or one minute later if the
        // minute rolled over.
        int now = MyTool.GetUnixStartToNowTimeTotalMinutes();
        manager.GameOver();
        SaveMapping saved = SaveMapping.Load();
        Assert.InRange(saved.TimestampMinutes, now, now + 1);
        Assert.Equal(1, saved.CurrentGameLevel.Value);
        manager.GameWin();
        Assert.Equal(2, SaveMapping.Load().CurrentGameLevel.Value);
        // At the maximum level a win leaves the level where it is.
        MySaveManager.Instance.SaveMapping.CurrentGameLevel.Value = Consts.MaxGameLevel;
        manager.GameWin();
        Assert.Equal(Consts.MaxGameLevel, SaveMapping.Load().CurrentGameLevel.Value);
    }

    [Fact]
    public void SceneLoadsRebuildTheAppSceneAtNormalSpeed()
    {
        TestHost.Fresh();
        var loads = new List<string>();
        // Each load is recorded and builds a scene holding only a new MyGameManager.
        EngineHost.SceneBuilder = name =>
        {
            loads.Add(name);
            new GameObject("GameManager").AddComponent<MyGameManager>();
        };
        SceneManager.LoadScene("APP");
        MyGameManager first = MyGameManager.Instance;
        // Time is frozen before each reload, so the check that follows shows a reload restores
        // normal speed.
        Time.timeScale = 0;
        first.LoadFirstScene();
        Time.timeScale = 0;
        MyGameManager.Instance.RetryPlayThisLevel();
        Assert.Equal(1f, Time.timeScale);
        MyGameManager.Instance.LoadNextLevel();
        EngineHost.Step();
        // Four loads, all of APP: the first one, LoadFirstScene, retry and next level.
        Assert.Equal(new[] { "APP", "APP", "APP", "APP" }, loads);
        // The first manager went with its scene; Unity's == reports a destroyed object as null.
        Assert.True(first == null);
        Assert.Same(MyGameManager.Instance, Assert.Single(UnityEngine.Object.FindObjectsOfType<MyGameManager>()));
    }

    [Fact]
    public void DropdownShowsTheSavedLanguageAndSavesTheChoice()
    {
        TestHost.Fresh();
        var dropdown = new GameObject("LanguageDropdown").AddComponent<Dropdown>();
        // Options at indices 0, 1 and 2; the saved language key is an index into this list.
        dropdown.options.AddRange(new[] { new Dropdown.OptionData("中文"), new Dropdown.OptionData("English"), new Dropdown.OptionData("日本語") });
        var label = new GameObject("Label");
        label.transform.SetParent(dropdown.transform);
        var ctrl = label.AddComponent<MyDropDownCtrl>();
        // This listener carries a choice made on the dropdown through to the control.
        dropdown.onValueChanged.AddListener(option => ctrl.Show());
        int raised = 0;
        Action onChange = () => raised++;
        MyDropDownCtrl.LanguageChangeHandler += onChange;
        try
        {
            // Setting the saved key and stepping one frame moves the dropdown to index 2.
            MySaveManager.Instance.SaveMapping.LanguageKey = 2;
            EngineHost.Step();
            Assert.Equal(2, dropdown.value);
            dropdown.value = 0;
        }
        finally
        {
            // Removed in finally so a failed assertion does not leave the static handler pointing
            // at this test.
            MyDropDownCtrl.LanguageChangeHandler -= onChange;
        }
        Assert.Equal(0, SaveMapping.Load().LanguageKey);
        // The handler has run twice over the two changes.
        Assert.Equal(2, raised);
    }

    [Fact]
    public void RealMachineLogShowsTheMessageOnTheSceneTextFoundByName()
    {
        TestHost.Fresh();
        // Found by its GameObject name, DebugLogText; the old text is replaced, not appended to.
        var text = new GameObject("DebugLogText").AddComponent<Text>();
        text.text = "old";
        MyRealMachineDebugLog.Instance.Log("hello");
        Assert.Equal("hello", text.text);
    }
}
