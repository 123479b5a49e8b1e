/*
 * Lose state: a GameMainMenuEnter message switches the controller to the main menu state, with the
 * handler registered when the state is built, and its per-frame update does nothing.
 */
using QFramework;
using QFramework.Example;
using valneza.com;

public class GameLoseState : GameStateBase
{
    public GameLoseState(GameStateController gameStateController) : base(gameStateController)
    {
    }
    
    protected override void StateBegin()
    {
        this.RegisterLogicMsg(Consts.GameMainMenuEnter, GameMainMenuEnterCallBack);
    }

    void GameMainMenuEnterCallBack(params object[] obj)
    {
        gameStateController.SetState(gameStateController.MainMenuGameState, GameState.MainMenuGameState);
    }
    
    public override void StateUpdate()
    {
        
    }
}
