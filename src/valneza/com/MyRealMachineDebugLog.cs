/*
 * Singleton that shows log text in a scene Text component, found by the object name DebugLogText.
 * Each call replaces the previous text.
 */
using UnityEngine;
using UnityEngine.UI;
using QFramework;

namespace valneza.com
{
    /// <summary>
    /// 真机日志输出
    /// </summary>
    public class MyRealMachineDebugLog :Singleton<MyRealMachineDebugLog>
    {
        private MyRealMachineDebugLog()
        {
            // The lookup happens only once, when the singleton is created; if no such object
            // exists then, Log does nothing afterwards.
            GameObject go = GameObject.Find(tempTextName);
            if (go!=null)
            {
                DebugLogText =go.GetComponent<Text>();
            }
        }
        private Text DebugLogText;

        string tempTextName = "DebugLogText";
        public void Log(string printString)
        {
            if (DebugLogText != null)
            {
                DebugLogText.text = printString;
            }
        }
    }
}
