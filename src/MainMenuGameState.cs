/*
 * Main menu state: a GameFightEnter message switches the controller to the fight state, with the
 * handler registered when the state is built.
 */
using QFramework;
using QFramework.Example;
using valneza.com;

public class MainMenuGameState : GameStateBase
{
    public MainMenuGameState(GameStateController gameStateController) : base(gameStateController)
    {
    }
    
    protected override void StateBegin()
    {
        this.RegisterLogicMsg(Consts.GameFightEnter, EnterGameFightReceiveMsg);
    }

    //进入GameFight场景
    void EnterGameFightReceiveMsg(params object[] obj)
    {
        gameStateController.SetState(gameStateController.GameFightState, GameState.GameFightState);
    }
}
