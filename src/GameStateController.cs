/*
 * Creates all six states, each registering its message handlers in its own constructor, so they
 * all listen at once, then enters the loading logo state. SetState keeps the current state object
 * and the GameState value in step and logs the value on every call.
 */
using QFramework.Example;
using UnityEngine;
using valneza.com;

public class GameStateController 
{
    //当前的状态
    public GameStateBase currentGameState;
    
    //GameFight状态
    public GameFightState GameFightState;
    //GameLose状态
    public GameLoseState GameLoseState;
    //GameWin状态
    public GameWinState GameWinState;
    //LoadingLogo状态
    public LoadingLogoGameState LoadingLogoGameState;
    //MainMenu状态
    public MainMenuGameState MainMenuGameState;
    //复活状态
    public ResurgenceState ResurgenceState;
    
    GameState GameState;
    
    public GameStateController()
    {
        GameFightState = new GameFightState(this);
        GameLoseState = new GameLoseState(this);
        GameWinState = new GameWinState(this);
        LoadingLogoGameState = new LoadingLogoGameState(this);
        MainMenuGameState = new MainMenuGameState(this);
        ResurgenceState = new ResurgenceState(this);
        
        SetState(LoadingLogoGameState, GameState.LoadingLogoGameState);
    }

    public void StateUpdate()
    {
        currentGameState.StateUpdate();
    }

    //设置State
    public void SetState(GameStateBase newState, GameState gameState)
    {
        // A request for the state already held is ignored; from the loading logo state, one
        // GameMainMenuEnter reaches the loading, lose and win handlers, the first SetState
        // switches to the main menu and the other two change nothing.
        if (gameState != GameState)
        {
            currentGameState = newState;
            SetGameState(gameState);
        }

        Debug.Log(GameState);
    }

    public void SetGameState(GameState gameState)
    {
        GameState = gameState;
    }
    
    //返回State
    public GameState ReturnNowGameState()
    {
        return GameState;
    }
}
