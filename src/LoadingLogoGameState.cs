/*
 * Loading logo state, the first one the controller enters; a GameMainMenuEnter message moves the
 * controller on to the main menu state.
 */
using QFramework;
using QFramework.Example;
using valneza.com;

public class LoadingLogoGameState : GameStateBase
{
    public LoadingLogoGameState(GameStateController gameStateController) : base(gameStateController)
    {
    }

    protected override void StateBegin()
    {
        this.RegisterLogicMsg(Consts.GameMainMenuEnter, ReceiveMsg);
    }

    void ReceiveMsg(params object[] obj)
    {
        gameStateController.SetState(gameStateController.MainMenuGameState, GameState.MainMenuGameState);
    }
}
