/*
 * Revive state entered from a fight: a ClickToResurgence message returns the controller to the
 * fight state, and a GameLoseEnter message moves it to the lose state. Both handlers are
 * registered when the state is built.
 */
using QFramework;
using QFramework.Example;
using valneza.com;

/// <summary>
/// 复活状态
/// </summary>
public class ResurgenceState : GameStateBase
{
    public ResurgenceState(GameStateController gameStateController) : base(gameStateController)
    {
    }

    protected override void StateBegin()
    {
        this.RegisterLogicMsg(Consts.GameLoseEnter, GameLoseEnterCallBack);
        this.RegisterLogicMsg(Consts.ClickToResurgence, ClickToResurgenceCallBack);
    }

    void ClickToResurgenceCallBack(params object[] obj)
    {
        gameStateController.SetState(gameStateController.GameFightState, GameState.GameFightState);
    }

    //进入GameLose场景
    void GameLoseEnterCallBack(params object[] obj)
    {
        gameStateController.SetState(gameStateController.GameLoseState, GameState.GameLoseState);
    }

    public override void StateUpdate()
    {
        
    }
}
