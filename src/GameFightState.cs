/*
 * Fight state: a GameWinEventEnter message moves the controller to the win state, and a
 * GameResurgenceStateEnter message moves it to the resurgence state. Both handlers are registered
 * when the state is built.
 */
using QFramework;
using valneza.com;

public class GameFightState : GameStateBase
{
    public GameFightState(GameStateController gameStateController) : base(gameStateController)
    {
    }
    
    protected override void StateBegin()
    {
        this.RegisterLogicMsg(Consts.GameWinEventEnter, EnterGameWin);
        this.RegisterLogicMsg(Consts.GameResurgenceStateEnter, EnterResurgenceState);
    }

    public override void StateUpdate()
    {
        
    }
    
    void EnterResurgenceState(params object[] obj)
    {
        gameStateController.SetState(gameStateController.ResurgenceState, GameState.ResurgenceState);
    }
    
    void EnterGameWin(params object[] obj)
    {
        gameStateController.SetState(gameStateController.GameWinState, GameState.GameWinState);
    }
}
