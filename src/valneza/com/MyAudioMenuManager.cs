/*
 * Defines four empty game states and MyGameManager, a StateOwned component that publishes itself
 * through a static Instance, starts in StopToState and runs the current state's UpdateAction every
 * frame. Pause zeroes the time scale and pauses music, and resume restores both. A win updates the
 * saved level before saving a timestamp.
 */
using QFramework;
using UnityEngine;

namespace valneza.com
{
    /// <summary>
    /// Each state only forwards to the IState constructor and does nothing per frame.
    /// </summary>
    public class StopToState : IState
    {
        public StopToState(StateOwned stateOwned, EnterDelegate enterDelegate)        : base(stateOwned, enterDelegate)
        { }
        public override void UpdateAction() { }
    }
    /// <summary>
    /// 游戏进行中状态
    /// </summary>
    public class InProcessState : IState
    {
        public InProcessState(StateOwned stateOwned, EnterDelegate enterDelegate)        : base(stateOwned, enterDelegate)
        { }
        public override void UpdateAction() { }
    }
    /// <summary>
    /// 游戏失败状态
    /// </summary>
    public class GameOverState : IState
    {
        public GameOverState(StateOwned stateOwned, EnterDelegate enterDelegate)        : base(stateOwned, enterDelegate)
        { }
        public override void UpdateAction() { }
    }
    /// <summary>
    /// 游戏胜利状态
    /// </summary>
    public class GameWinState : IState
    {
        public GameWinState(StateOwned stateOwned, EnterDelegate enterDelegate)        : base(stateOwned, enterDelegate)
        { }
        public override void UpdateAction() { }
    }
    /// <summary>
    /// 用于状态管理
    /// </summary>
    public class MyGameManager : StateOwned
    {
        //作用1：管理状态
        public static MyGameManager Instance;

        private static IState.EnterDelegate feo;

        private void Awake()
        {
            // Instance holds whichever MyGameManager ran Awake most recently.
            Instance = this;
            SetState(new StopToState(this, () =>
             {
             }));
        }
        private void Update()
        {
            UpdateAction();
        }

        public void PauseGame()
        {
            //  这里停止BGM
            MyAudioManager.GetInstance().PauseMusic();
            // With time scale at 0, Update keeps running but scaled time stops.
            Time.timeScale = 0;
        }

        public void ResumeGame()
        {
            Time.timeScale = 1;
            //  这里继续BGM
            MyAudioManager.GetInstance().ResumeMusic();
        }
 
        /// <summary>
        /// 失败的时候调用
        /// </summary>
        public void GameOver()
        {
            MySaveManager.Instance.RecordNowTimestampAndSave();
        }

        public void GameWin()
        {
            MySaveManager.Instance.GameWinUpdateCurrentLevel();
            // This runs after the level update, so the save it triggers happens after the level
            // has changed.
            MySaveManager.Instance.RecordNowTimestampAndSave();
        }

        public void StopGame()
        {
            
        }

        /// <summary>
        /// 加载第一个场景
        /// </summary>
        public void LoadFirstScene()
        {
            // The time scale survives scene loads, so it is reset first; otherwise a load from a
            // paused game would start frozen.
            Time.timeScale = 1;
            UnityEngine.SceneManagement.SceneManager.LoadScene("APP");
        }

        public void RetryPlayThisLevel()
        {
            Time.timeScale = 1;
            MyTool.LoadCurrentSceneLevel();
        }

        public void LoadNextLevel()
        {
            MyTool.LoadNextSceneLevel();
        }
    }
}
