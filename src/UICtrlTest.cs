/*
 * Passes UIManager's main panel prefab to its Open method and then to Close, through the singleton
 * instance.
 */
using QFramework;

public class UICtrlTest
{
    private void Test()
    {
        MonoSingleton<UIManager>.Instance.Open(MonoSingleton<UIManager>.Instance.UIMainPanelPrefab);
        MonoSingleton<UIManager>.Instance.Close(MonoSingleton<UIManager>.Instance.UIMainPanelPrefab);
    }
}
