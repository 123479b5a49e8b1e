/*
 * Keeps the parent Dropdown in step with the saved language key: Start selects the saved option,
 * and Show writes option 0, 1 or 2 back, saves, and raises the static LanguageChangeHandler so
 * subscribers can refresh.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework;
using System;
namespace valneza.com
{
    public class MyDropDownCtrl : MonoSingleton<MyDropDownCtrl>
    {
        public static event Action LanguageChangeHandler;
        // 下拉框组件
        private Dropdown dropdown;

        // Start is called before the first frame update
        void Start()
        {
            //获取下拉框组件，以便于获取选项值
            dropdown = transform.parent.GetComponent<Dropdown>();//下拉列表就是上级的父物体。
            // Setting value here can fire the dropdown's own change event when it differs from the
            // current selection.
            dropdown.value = MySaveManager.Instance.SaveMapping.LanguageKey;
        }

        public void Show()
        {

            switch (dropdown.value)
            {
                case 0:
                    MySaveManager.Instance.SaveMapping.LanguageKey = 0;

                    break;
                case 1:
                    MySaveManager.Instance.SaveMapping.LanguageKey = 1;
                    break;
                case 2:

                    MySaveManager.Instance.SaveMapping.LanguageKey = 2;
                    break;
                // Any other option leaves the saved key unchanged, but the save and the event
                // still follow.
                default:
                    break;
            }
            MySaveManager.Instance.Save();

            //进行通知，如果当前界面父层级被隐藏，则会出现找不到的问题
            LanguageChangeHandler?.Invoke();
        }
    }
}
