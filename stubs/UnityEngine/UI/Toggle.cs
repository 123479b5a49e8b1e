// Stand-in for Unity's UI Toggle and ToggleGroup: isOn raises onValueChanged when it changes
// (SetIsOnWithoutNotify does not), and an active group keeps at most one toggle on (and one always
// on unless allowSwitchOff).
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool>
        {
        }

        public ToggleEvent onValueChanged = new ToggleEvent();

        [SerializeField]
        private bool m_IsOn;

        [SerializeField]
        private ToggleGroup m_Group;

        public bool isOn
        {
            get { return m_IsOn; }
            set { SetIsOn(value); }
        }

        public ToggleGroup group
        {
            get { return m_Group; }
            set
            {
                if (m_Group != null)
                {
                    m_Group.UnregisterToggle(this);
                }
                m_Group = value;
                if (m_Group != null && IsActive())
                {
                    m_Group.RegisterToggle(this);
                    if (m_IsOn)
                    {
                        m_Group.NotifyToggleOn(this);
                    }
                }
            }
        }

        // Joins its group again; a toggle that is on switches the others off, as in Unity.
        private void OnEnable()
        {
            group = m_Group;
        }

        private void OnDisable()
        {
            if (m_Group != null)
            {
                m_Group.UnregisterToggle(this);
            }
        }

        public void SetIsOnWithoutNotify(bool value)
        {
            SetIsOn(value, false);
        }

        private void SetIsOn(bool value, bool sendCallback = true)
        {
            if (m_IsOn == value)
            {
                return;
            }
            m_IsOn = value;
            if (m_Group != null && m_Group.isActiveAndEnabled && IsActive())
            {
                // Switching the group's last toggle off is refused unless the group allows it;
                // the change is still reported, with the value it keeps (on).
                if (m_IsOn || (!m_Group.AnyTogglesOn() && !m_Group.allowSwitchOff))
                {
                    m_IsOn = true;
                    m_Group.NotifyToggleOn(this, sendCallback);
                }
            }
            if (sendCallback)
            {
                onValueChanged.Invoke(m_IsOn);
            }
        }
    }

    public class ToggleGroup : UIBehaviour
    {
        public bool allowSwitchOff;

        private readonly List<Toggle> m_Toggles = new List<Toggle>();

        private void OnEnable()
        {
            EnsureValidState();
        }

        private void Start()
        {
            EnsureValidState();
        }

        public void RegisterToggle(Toggle toggle)
        {
            if (!m_Toggles.Contains(toggle))
            {
                m_Toggles.Add(toggle);
            }
        }

        public void UnregisterToggle(Toggle toggle)
        {
            m_Toggles.Remove(toggle);
        }

        // Switches every other toggle of the group off, reporting it only when sendCallback is set.
        public void NotifyToggleOn(Toggle toggle, bool sendCallback = true)
        {
            foreach (Toggle other in m_Toggles.ToArray())
            {
                if (other != toggle)
                {
                    if (sendCallback)
                    {
                        other.isOn = false;
                    }
                    else
                    {
                        other.SetIsOnWithoutNotify(false);
                    }
                }
            }
        }

        public bool AnyTogglesOn()
        {
            return m_Toggles.Exists(t => t.isOn);
        }

        // One toggle on at most, and one at least unless switching off is allowed.
        private void EnsureValidState()
        {
            if (m_Toggles.Count == 0)
            {
                return;
            }
            if (!allowSwitchOff && !AnyTogglesOn())
            {
                m_Toggles[0].isOn = true;
                NotifyToggleOn(m_Toggles[0]);
            }
            List<Toggle> on = m_Toggles.FindAll(t => t.isOn);
            if (on.Count > 1)
            {
                NotifyToggleOn(on[0]);
            }
        }
    }
}
