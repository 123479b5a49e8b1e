/*
 * Checks the game state machine on its own. A GameStateController is built on a fresh host, and
 * each logic message sent through MsgDispatcher must move it to the paired state, in order,
 * starting from the logo state. The assembly attribute turns off parallel runs for every test
 * class, since they all share the same host and singletons.
 */
using QFramework;
using valneza.com;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameStateFlowTests : IMsgSender
{
    [Fact]
    public void LogicMessagesTakeTheGameFromTheLogoThroughFightReviveAndWinBackToTheMenu()
    {
        TestHost.Fresh();
        var controller = new GameStateController();
        Assert.Equal(GameState.LoadingLogoGameState, controller.ReturnNowGameState());

        var steps = new[]
        {
            (Consts.GameMainMenuEnter, GameState.MainMenuGameState),
            (Consts.GameFightEnter, GameState.GameFightState),
            (Consts.GameResurgenceStateEnter, GameState.ResurgenceState),
            (Consts.ClickToResurgence, GameState.GameFightState),
            (Consts.GameWinEventEnter, GameState.GameWinState),
            (Consts.GameMainMenuEnter, GameState.MainMenuGameState),
        };
        foreach (var (message, expected) in steps)
        {
            // The state is read straight after sending, so the controller must handle the message
            // before SendLogicMsg returns.
            MsgDispatcher.SendLogicMsg(this, message);
            Assert.Equal(expected, controller.ReturnNowGameState());
        }
    }
}
