using QFramework;

/// <summary>
/// The game's message manager: ALLEVEX registers the ALLEVEXEvent ids (15003-15010) through it,
/// so that the events the panels send reach ALLEVEX.ProcessMsg.
/// </summary>
public class GameManager : QMgrBehaviour, ISingleton
{
    public static GameManager Instance => MonoSingletonProperty<GameManager>.Instance;

    public void OnSingletonInit()
    {
    }
}
