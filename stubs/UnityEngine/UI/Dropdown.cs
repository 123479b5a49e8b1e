// Stand-in for Unity's UI Dropdown: the selected option index (kept within the options) and
// onValueChanged raised when it changes. No list is shown.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Dropdown : Selectable
    {
        public class DropdownEvent : UnityEvent<int>
        {
        }

        public class OptionData
        {
            public string text;

            public OptionData(string text)
            {
                this.text = text;
            }
        }

        public List<OptionData> options = new List<OptionData>();

        public DropdownEvent onValueChanged = new DropdownEvent();

        [SerializeField]
        private int m_Value;

        public int value
        {
            get { return m_Value; }
            set
            {
                // As in Unity: no change without options; the event follows any other new value, even one clamped back.
                if (value == m_Value || options.Count == 0)
                {
                    return;
                }
                m_Value = Mathf.Clamp(value, 0, options.Count - 1);
                onValueChanged.Invoke(m_Value);
            }
        }
    }
}
