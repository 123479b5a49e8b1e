// Stand-in for Unity's Object.Instantiate: clones a GameObject tree with its components, copying
// the fields Unity would serialise (public or [SerializeField], not [NonSerialized]); references
// into the cloned tree point at the clones; [Serializable] classes, arrays and lists are copied.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Cloner
    {
        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

        internal static Object Clone(Object original, Transform parent, Vector3? position, Quaternion? rotation)
        {
            if (!Object.IsAlive(original))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject sourceGo = original as GameObject;
            if (ReferenceEquals(sourceGo, null) && original is Component comp)
            {
                sourceGo = comp.gameObject;
            }
            if (ReferenceEquals(sourceGo, null))
            {
                return original.CloneAsset();
            }

            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceComparer.Instance);
            List<GameObject> created = new List<GameObject>();
            GameObject rootClone = CopyTree(sourceGo, map, created);
            rootClone.name = sourceGo.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component from)
                {
                    CopyFields(from, pair.Value, map);
                }
            }

            Transform t = rootClone.transform;
            if (!ReferenceEquals(parent, null))
            {
                // Under a parent the clone keeps its local values, as Unity's Instantiate(original, parent) does.
                t.SetParent(parent, false);
            }
            if (position != null)
            {
                t.position = position.Value;
                t.rotation = rotation.Value;
            }

            // Into the scene: register everything, then Awake/OnEnable in tree order.
            foreach (GameObject go in created)
            {
                go.inScene = true;
                EngineHost.sceneObjects.Add(go);
                foreach (Component c in go.components)
                {
                    c.OnRegister();
                }
            }
            EngineHost.RefreshTree(rootClone);

            if (original is Component originalComponent)
            {
                return map[originalComponent];
            }
            return rootClone;
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map, List<GameObject> created)
        {
            GameObject go = new GameObject(source.name, false);
            created.Add(go);
            map[source] = go;
            go.tag = source.tag;
            go.layer = source.layer;
            if (!source.activeSelf)
            {
                go.SetActive(false);
            }
            if (source.transform is RectTransform)
            {
                go.UseRectTransform();
            }
            map[source.transform] = go.transform;
            foreach (Component c in source.components)
            {
                if (c is Transform || c.m_Destroyed)
                {
                    continue;
                }
                Component copy = GameObject.CreateComponent(c.GetType());
                go.AttachComponent(copy, false);
                map[c] = copy;
            }
            foreach (Transform child in source.transform.childList)
            {
                GameObject childCopy = CopyTree(child.gameObject, map, created);
                childCopy.transform.parentInternal = go.transform;
                go.transform.childList.Add(childCopy.transform);
            }
            return go;
        }

        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in SerializedFields(from.GetType()))
            {
                object value = f.GetValue(from);
                if (TryCopyValue(value, f.FieldType, map, out object copy))
                {
                    f.SetValue(to, copy);
                }
            }
        }

        // The fields Unity would serialise: public or [SerializeField], not static/readonly/[NonSerialized].
        static FieldInfo[] SerializedFields(Type type)
        {
            lock (fieldCache)
            {
                if (fieldCache.TryGetValue(type, out FieldInfo[] cached))
                {
                    return cached;
                }
                List<FieldInfo> list = new List<FieldInfo>();
                for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        // Skipping every compiler-generated field also drops the backing field of
                        // an auto-property marked [field: SerializeField], which Unity does
                        // serialise, so such values are not copied to the clone here.
                        if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute)) || f.IsDefined(typeof(System.Runtime.CompilerServices.CompilerGeneratedAttribute)))
                        {
                            continue;
                        }
                        if (f.IsPublic || f.IsDefined(typeof(SerializeField), true))
                        {
                            list.Add(f);
                        }
                    }
                }
                cached = list.ToArray();
                fieldCache[type] = cached;
                return cached;
            }
        }

        static bool IsSerializableType(Type type)
        {
            // Any value type passes this check, unlike Unity, which serialises only built-in
            // structs and structs marked [Serializable], so fields of other structs are copied
            // here and left at their defaults there.
            if (typeof(Object).IsAssignableFrom(type) || type.IsPrimitive || type.IsEnum || type == typeof(string) || type.IsValueType)
            {
                return true;
            }
            if (typeof(Delegate).IsAssignableFrom(type) || type.IsInterface || type.IsAbstract || type == typeof(object))
            {
                return false;
            }
            if (type.IsArray)
            {
                // A one-dimensional array of arrays passes this check, and so does a List whose
                // element is another List, unlike Unity, which does not serialise nested
                // containers, so such fields are copied here and not in Unity.
                return type.GetArrayRank() == 1 && IsSerializableType(type.GetElementType());
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                return IsSerializableType(type.GetGenericArguments()[0]);
            }
            return type.IsDefined(typeof(SerializableAttribute), false);
        }

        // Copies a field value as Unity's serialisation would; false when the field is not serialised.
        static bool TryCopyValue(object value, Type declared, Dictionary<Object, Object> map, out object copy)
        {
            copy = null;
            if (!IsSerializableType(declared))
            {
                return false;
            }
            // A null [Serializable] class value stays null in the clone here, unlike Unity, whose
            // serialiser has no null for such custom classes and gives the clone a new instance.
            if (value == null)
            {
                return true;
            }
            if (value is Object o)
            {
                copy = map.TryGetValue(o, out Object mapped) ? mapped : o;
                return true;
            }
            Type type = value.GetType();
            if (type.IsValueType || value is string)
            {
                copy = value;
                return true;
            }
            if (value is Array array)
            {
                Type element = type.GetElementType();
                Array result = Array.CreateInstance(element, array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    TryCopyValue(array.GetValue(i), element, map, out object item);
                    result.SetValue(item, i);
                }
                copy = result;
                return true;
            }
            if (value is IList list && type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type element = type.GetGenericArguments()[0];
                IList result = (IList)Activator.CreateInstance(type);
                foreach (object item in list)
                {
                    TryCopyValue(item, element, map, out object itemCopy);
                    result.Add(itemCopy);
                }
                copy = result;
                return true;
            }
            if (!IsSerializableType(type))
            {
                return false;
            }
            object instance = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(type, true)
                : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
            CopyFields(value, instance, map);
            copy = instance;
            return true;
        }

        sealed class ReferenceComparer : IEqualityComparer<Object>
        {
            internal static readonly ReferenceComparer Instance = new ReferenceComparer();

            public bool Equals(Object a, Object b)
            {
                return ReferenceEquals(a, b);
            }

            public int GetHashCode(Object o)
            {
                return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(o);
            }
        }
    }
}
