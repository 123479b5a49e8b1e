// Stand-in for UnityEngine.Transform and RectTransform: local position/rotation/scale in a
// parent chain, world values derived from it, child look-up by path, and Space.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space
    {
        World = 0,
        Self = 1
    }

    public class Transform : Component
    {
        [SerializeField] Vector3 m_LocalPosition = Vector3.zero;
        [SerializeField] Quaternion m_LocalRotation = Quaternion.identity;
        [SerializeField] Vector3 m_LocalScale = Vector3.one;
        [NonSerialized] internal Transform parentInternal;
        [NonSerialized] internal readonly List<Transform> childList = new List<Transform>();

        protected internal Transform()
        {
        }

        // Used when a RectTransform replaces a plain Transform on the same object.
        internal void TakeOver(Transform old)
        {
            m_LocalPosition = old.m_LocalPosition;
            m_LocalRotation = old.m_LocalRotation;
            m_LocalScale = old.m_LocalScale;
            parentInternal = old.parentInternal;
            if (!ReferenceEquals(parentInternal, null))
            {
                parentInternal.childList[parentInternal.childList.IndexOf(old)] = this;
            }
            childList.AddRange(old.childList);
            foreach (Transform child in childList)
            {
                child.parentInternal = this;
            }
            old.childList.Clear();
            old.parentInternal = null;
        }

        // ---- hierarchy ----

        public Transform parent
        {
            get { return parentInternal; }
            set { SetParent(value, true); }
        }

        public Transform root
        {
            get
            {
                Transform t = this;
                while (!ReferenceEquals(t.parentInternal, null))
                {
                    t = t.parentInternal;
                }
                return t;
            }
        }

        public void SetParent(Transform newParent)
        {
            SetParent(newParent, true);
        }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            if (ReferenceEquals(newParent, parentInternal))
            {
                return;
            }
            Vector3 worldPos = position;
            Quaternion worldRot = rotation;
            Vector3 worldScale = lossyScale;
            bool wasActive = m_GameObject.activeInHierarchy;
            if (!ReferenceEquals(parentInternal, null))
            {
                parentInternal.childList.Remove(this);
            }
            parentInternal = newParent;
            if (!ReferenceEquals(newParent, null))
            {
                newParent.childList.Add(this);
            }
            if (worldPositionStays)
            {
                position = worldPos;
                rotation = worldRot;
                Vector3 ps = ReferenceEquals(newParent, null) ? Vector3.one : newParent.lossyScale;
                m_LocalScale = new Vector3(Div(worldScale.x, ps.x), Div(worldScale.y, ps.y), Div(worldScale.z, ps.z));
            }
            if (wasActive != m_GameObject.activeInHierarchy)
            {
                EngineHost.RefreshTree(m_GameObject);
            }
        }

        static float Div(float a, float b)
        {
            return b == 0f ? a : a / b;
        }

        public int childCount
        {
            get { return childList.Count; }
        }

        public Transform GetChild(int index)
        {
            return childList[index];
        }

        // A child, or a descendant by a path of names separated by '/'; inactive ones too.
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                if (part.Length == 0)
                {
                    continue;
                }
                Transform found = null;
                foreach (Transform child in t.childList)
                {
                    if (child.name == part)
                    {
                        found = child;
                        break;
                    }
                }
                if (ReferenceEquals(found, null))
                {
                    return null;
                }
                t = found;
            }
            return t;
        }

        public void SetSiblingIndex(int index)
        {
            if (ReferenceEquals(parentInternal, null))
            {
                return;
            }
            List<Transform> list = parentInternal.childList;
            list.Remove(this);
            list.Insert(Math.Max(0, Math.Min(index, list.Count)), this);
        }

        // ---- local and world values ----

        public Vector3 localPosition
        {
            get { return m_LocalPosition; }
            set { m_LocalPosition = value; }
        }

        public Quaternion localRotation
        {
            get { return m_LocalRotation; }
            set { m_LocalRotation = Quaternion.Normalize(value); }
        }

        public Vector3 localScale
        {
            get { return m_LocalScale; }
            set { m_LocalScale = value; }
        }

        public Vector3 localEulerAngles
        {
            get { return m_LocalRotation.eulerAngles; }
            set { m_LocalRotation = Quaternion.Euler(value); }
        }

        public Vector3 position
        {
            get { return ReferenceEquals(parentInternal, null) ? m_LocalPosition : parentInternal.TransformPoint(m_LocalPosition); }
            set { m_LocalPosition = ReferenceEquals(parentInternal, null) ? value : parentInternal.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return ReferenceEquals(parentInternal, null) ? m_LocalRotation : parentInternal.rotation * m_LocalRotation; }
            set
            {
                localRotation = ReferenceEquals(parentInternal, null) ? value : Quaternion.Inverse(parentInternal.rotation) * value;
            }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Vector3 lossyScale
        {
            // A component-wise product of the local scales that ignores rotation between levels;
            // Unity derives lossyScale from the world matrix, so the two differ for a rotated
            // child under a non-uniformly scaled parent.
            get { return ReferenceEquals(parentInternal, null) ? m_LocalScale : Vector3.Scale(parentInternal.lossyScale, m_LocalScale); }
        }

        public Vector3 up
        {
            get { return rotation * Vector3.up; }
        }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 inParent = m_LocalPosition + m_LocalRotation * Vector3.Scale(m_LocalScale, p);
            return ReferenceEquals(parentInternal, null) ? inParent : parentInternal.TransformPoint(inParent);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 inParent = ReferenceEquals(parentInternal, null) ? p : parentInternal.InverseTransformPoint(p);
            Vector3 v = Quaternion.Inverse(m_LocalRotation) * (inParent - m_LocalPosition);
            return new Vector3(Div(v.x, m_LocalScale.x), Div(v.y, m_LocalScale.y), Div(v.z, m_LocalScale.z));
        }

        public Vector3 TransformDirection(Vector3 direction)
        {
            return rotation * direction;
        }

        // ---- movement ----

        public void Translate(Vector3 translation)
        {
            Translate(translation, Space.Self);
        }

        public void Translate(Vector3 translation, Space relativeTo)
        {
            position += relativeTo == Space.World ? translation : TransformDirection(translation);
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }

    }

    public sealed class RectTransform : Transform
    {
        [SerializeField] Vector2 m_SizeDelta = new Vector2(100f, 100f);

        internal RectTransform()
        {
        }

        // The anchored position is the local position in this stand-in (no layout is computed).
        public Vector2 anchoredPosition
        {
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }

        public void SetSizeWithCurrentAnchors(RectTransform.Axis axis, float size)
        {
            // The size is written straight into the size delta with no anchors or parent rectangle
            // involved; in Unity sizeDelta equals the requested size only when the anchors on that
            // axis coincide.
            if (axis == Axis.Horizontal)
            {
                m_SizeDelta.x = size;
            }
            else
            {
                m_SizeDelta.y = size;
            }
        }

        public enum Axis
        {
            Horizontal = 0,
            Vertical = 1
        }
    }
}
