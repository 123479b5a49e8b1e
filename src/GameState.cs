using QFramework;
using valneza.com;

/// <summary>
/// Nul is 0, so it is the value of an unset field.
/// </summary>
public enum GameState
{
    /// <summary>
    /// 空状态
    /// </summary>
    Nul,

    /// <summary>
    /// 游戏战斗状态
    /// </summary>
    GameFightState,

    /// <summary>
    /// 游戏失败状态
    /// </summary>
    GameLoseState,

    /// <summary>
    /// 游戏胜利状态
    /// </summary>
    GameWinState,

    /// <summary>
    /// 加载Logo状态
    /// </summary>
    LoadingLogoGameState,

    /// <summary>
    /// 主菜单状态
    /// </summary>
    MainMenuGameState,
    
    /// <summary>
    /// 复活状态
    /// </summary>
    ResurgenceState,
}
