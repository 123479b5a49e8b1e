using System.Collections.Generic;
using QFramework;
using UnityEngine;

/// <summary>
/// Opens and closes plain UI panels given as prefabs: Open shows a clone of the prefab (made on
/// first use), Close hides it.
/// </summary>
public class UIManager : MonoSingleton<UIManager>
{
    public GameObject UIMainPanelPrefab;

    //每个预制体对应的面板实例
    private Dictionary<GameObject, GameObject> panels = new Dictionary<GameObject, GameObject>();

    public void Open(GameObject panelPrefab)
    {
        GameObject panel;
        if (!panels.TryGetValue(panelPrefab, out panel) || panel == null)
        {
            panel = Instantiate(panelPrefab, transform);
            panels[panelPrefab] = panel;
        }
        panel.SetActive(true);
    }

    public void Close(GameObject panelPrefab)
    {
        GameObject panel;
        if (panels.TryGetValue(panelPrefab, out panel) && panel != null)
        {
            panel.SetActive(false);
        }
    }
}
