/*
 * Base for game states: the constructor calls StateBegin, where subclasses register message
 * handlers, then stores the controller those handlers later switch.
 */
using QFramework;
using QFramework.Example;
using valneza.com;

public abstract class GameStateBase : IMsgSender, IMsgReceiver
{
    protected GameStateController gameStateController;
    
    public GameStateBase(GameStateController gameStateController)
    {
        StateBegin();
        this.gameStateController = gameStateController;
    }
    
    protected virtual void StateBegin()
    {

    }
    
    public virtual void StateUpdate()
    {
        
    }
}
