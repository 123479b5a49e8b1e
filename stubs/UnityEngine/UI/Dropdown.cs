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
                int newValue = System.Math.Max(0, System.Math.Min(value, options.Count - 1));
                if (newValue == m_Value)
                {
                    return;
                }
                m_Value = newValue;
                onValueChanged.Invoke(m_Value);
            }
        }
    }
}
