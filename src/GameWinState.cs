/*
 * Win state: a GameMainMenuEnter message switches the controller to the main menu state, with the
 * handler registered when the state is built.
 */
using QFramework;
using valneza.com;

public class GameWinState : GameStateBase
{
    public GameWinState(GameStateController gameStateController) : base(gameStateController)
    {
    }
    
    protected override void StateBegin()
    {
        this.RegisterLogicMsg(Consts.GameMainMenuEnter, GameMainMenuEnterCallBack);
    }

    //进入Start场景
    void GameMainMenuEnterCallBack(params object[] obj)
    {
        gameStateController.SetState(gameStateController.MainMenuGameState, GameState.MainMenuGameState);
    }
    
    public override void StateUpdate()
    {
        
    }
}
