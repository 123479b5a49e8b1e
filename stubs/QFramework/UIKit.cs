// Stand-in for QFramework UIKit (IUIData, UIPanelData, UIPanel, UIElement, UIRoot, UIMgr): panels load
// from the prefab named after their type, live under the "UIRoot" object and run Init -> Open -> Show.
using System.Collections.Generic;
using UnityEngine;

namespace QFramework
{
    public interface IUIData
    {
    }

    public class UIPanelData : IUIData
    {
    }

    /// <summary>
    /// The UI manager: the GameObject "UIRoot" that parents every panel and keeps them in open order.
    /// </summary>
    public class UIRoot : QMgrBehaviour, ISingleton
    {
        public const int UIManagerId = 3000;

        private readonly List<UIPanel> mPanels = new List<UIPanel>();

        public static UIRoot Instance => MonoSingletonProperty<UIRoot>.Instance;

        public override int ManagerId => UIManagerId;

        public void OnSingletonInit()
        {
        }

        /// <summary>
        /// Panels opened and not yet closed or destroyed, oldest first.
        /// </summary>
        public IReadOnlyList<UIPanel> Panels
        {
            get
            {
                mPanels.RemoveAll(panel => panel == null);
                return mPanels;
            }
        }

        internal void Add(UIPanel panel)
        {
            mPanels.Add(panel);
        }

        internal void Remove(UIPanel panel)
        {
            mPanels.Remove(panel);
        }
    }

    public static class UIMgr
    {
        /// <summary>
        /// Opens the panel T: a panel already open is opened and shown again with the new data;
        /// otherwise the prefab named typeof(T).Name is instantiated under UIRoot and runs
        /// Init, Open and Show.
        /// </summary>
        public static T OpenPanel<T>(IUIData uiData = null) where T : UIPanel
        {
            T panel = GetPanel<T>();
            if (panel != null)
            {
                panel.Open(uiData);
                panel.Show();
                return panel;
            }

            string panelName = typeof(T).Name;
            GameObject prefab = Resources.Load<GameObject>(panelName);
            if (prefab == null)
            {
                Debug.LogError("UIMgr.OpenPanel: no panel prefab named " + panelName);
                return null;
            }
            GameObject panelObject = Object.Instantiate(prefab);
            panelObject.name = panelName;
            panelObject.transform.SetParent(UIRoot.Instance.transform, false);
            panel = panelObject.GetComponent<T>();
            if (panel == null)
            {
                Debug.LogError("UIMgr.OpenPanel: prefab " + panelName + " has no " + typeof(T).FullName);
                Object.Destroy(panelObject);
                return null;
            }
            UIRoot.Instance.Add(panel);
            panel.Init(uiData);
            panel.Open(uiData);
            panel.Show();
            return panel;
        }

        /// <summary>
        /// The open panel of type T, or null.
        /// </summary>
        public static T GetPanel<T>() where T : UIPanel
        {
            foreach (UIPanel panel in UIRoot.Instance.Panels)
            {
                if (panel.GetType() == typeof(T))
                {
                    return (T)panel;
                }
            }
            return null;
        }

        /// <summary>
        /// Every open panel, oldest first (hidden ones included; see gameObject.activeSelf).
        /// </summary>
        public static IReadOnlyList<UIPanel> Panels => UIRoot.Instance.Panels;
    }

    public abstract class UIPanel : QMonoBehaviour
    {
        protected IUIData mUIData;

        public override IManager Manager => UIRoot.Instance;

        internal void Init(IUIData uiData)
        {
            mUIData = uiData;
            OnInit(uiData);
        }

        internal void Open(IUIData uiData)
        {
            OnOpen(uiData);
        }

        protected virtual void OnInit(IUIData uiData)
        {
        }

        protected virtual void OnOpen(IUIData uiData)
        {
        }

        protected virtual void OnClose()
        {
        }

        protected virtual void ClearUIComponents()
        {
        }

        /// <summary>
        /// Closes the panel: OnClose runs, it leaves the open list and its object is destroyed.
        /// </summary>
        public void CloseSelf()
        {
            UIRoot.Instance.Remove(this);
            OnClose();
            Destroy(gameObject);
        }

        protected override void OnBeforeDestroy()
        {
            ClearUIComponents();
        }
    }

    public abstract class UIElement : QMonoBehaviour
    {
        public override IManager Manager => UIRoot.Instance;

        public virtual string ComponentName => GetType().Name;
    }
}
