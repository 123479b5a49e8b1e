// Stand-in for Unity's UI Slider: value kept within m_MinValue..m_MaxValue (rounded when m_WholeNumbers),
// onValueChanged raised when it changes. No handle is drawn or dragged.
using UnityEngine;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float>
        {
        }

        public SliderEvent onValueChanged = new SliderEvent();

        [SerializeField]
        private float m_MinValue = 0f;

        [SerializeField]
        private float m_MaxValue = 1f;

        [SerializeField]
        private bool m_WholeNumbers;

        [SerializeField]
        private float m_Value;

        public float maxValue
        {
            get { return m_MaxValue; }
            set
            {
                m_MaxValue = value;
                SetValue(m_Value, true);
            }
        }

        public float value
        {
            get { return m_Value; }
            set { SetValue(value, true); }
        }

        // A value loaded from data is brought into range without a notification.
        private void OnEnable()
        {
            SetValue(m_Value, false);
        }

        private void SetValue(float input, bool notify)
        {
            float newValue = Mathf.Clamp(input, m_MinValue, m_MaxValue);
            if (m_WholeNumbers)
            {
                newValue = System.MathF.Round(newValue);
            }
            if (newValue == m_Value)
            {
                return;
            }
            m_Value = newValue;
            if (notify)
            {
                onValueChanged.Invoke(newValue);
            }
        }
    }
}
