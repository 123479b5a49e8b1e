/*
 * Singleton component that starts the game. Start initialises ResMgr, opens the logo panel and
 * builds the state controller, which begins in the loading logo state. Update then forwards each
 * frame to the current state, and ReturnNowGameState gives GameState.Nul until the controller
 * exists.
 */
using QFramework;
using QFramework.Example;
using UnityEngine;
using valneza.com;

public class GameLoop : MonoSingleton<GameLoop>
{
    public GameStateController gameStateController;

    public GameLoop()
    {
    }

    //游戏Loading页面启动
    private void Start()
    {
        ResMgr.Init();
        UIMgr.OpenPanel<ComLogoPanel>();

        gameStateController = new GameStateController();
    }
    
    private void Update()
    {
        //分模块更新============================================================
        if (gameStateController != null)
        {
            gameStateController.StateUpdate();
        }

        if (Input.GetKeyDown(KeyCode.P))
        {
            
        }
    }
    
    public GameState ReturnNowGameState()
    {
        if (gameStateController != null)
        {
            return gameStateController.ReturnNowGameState();
        }

        return GameState.Nul;
    }
}
