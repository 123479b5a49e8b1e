// Stand-in for the QFramework extension methods the game calls (ApplySelfTo, Show/Hide, GetOrAddComponent,
// DestroyAllChild, SiblingIndex, FillAmount, HtmlStringToColor, IsNullOrEmpty, ToJson/FromJson through
// Newtonsoft.Json), and the imported-only namespace QFramework.Log.
using System;
using System.Globalization;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework
{
    public static class ObjectExtension
    {
        public static T ApplySelfTo<T>(this T selfObj, Action<T> toFunction)
        {
            toFunction?.Invoke(selfObj);
            return selfObj;
        }
    }

    public static class GameObjectExtension
    {
        public static GameObject Show(this GameObject selfObj)
        {
            selfObj.SetActive(true);
            return selfObj;
        }

        public static GameObject Hide(this GameObject selfObj)
        {
            selfObj.SetActive(false);
            return selfObj;
        }

        public static T GetOrAddComponent<T>(this GameObject selfObj) where T : Component
        {
            T component = selfObj.GetComponent<T>();
            return component != null ? component : selfObj.AddComponent<T>();
        }

        public static T Show<T>(this T selfComponent) where T : Component
        {
            selfComponent.gameObject.SetActive(true);
            return selfComponent;
        }

        public static T Hide<T>(this T selfComponent) where T : Component
        {
            selfComponent.gameObject.SetActive(false);
            return selfComponent;
        }
    }

    public static class TransformExtension
    {
        public static T SiblingIndex<T>(this T selfComponent, int index) where T : Component
        {
            selfComponent.transform.SetSiblingIndex(index);
            return selfComponent;
        }
    }

    public static class TransformDestroyExtension
    {
        /// <summary>
        /// Destroys every child object of the component's transform (at the end of the frame).
        /// </summary>
        public static T DestroyAllChild<T>(this T selfComponent) where T : Component
        {
            Transform transform = selfComponent.transform;
            for (int i = transform.childCount - 1; i >= 0; i--)
            {
                UnityEngine.Object.Destroy(transform.GetChild(i).gameObject);
            }
            return selfComponent;
        }
    }

    public static class ImageExtension
    {
        public static Image FillAmount(this Image selfImage, float fillAmount)
        {
            selfImage.fillAmount = fillAmount;
            return selfImage;
        }
    }

    public static class StringExtension
    {
        /// <summary>
        /// "#RRGGBB" or "#RRGGBBAA" (the # optional) to a Color; black when it does not parse.
        /// </summary>
        public static Color HtmlStringToColor(this string htmlString)
        {
            // Only six or eight hex digits parse in this stub, with or without the #. QFramework
            // hands the string to Unity's ColorUtility.TryParseHtmlString, which also reads #RGB
            // and #RGBA forms and color names such as "red", and reads a string without # as a
            // color name.
            string hex = htmlString.StartsWith("#") ? htmlString.Substring(1) : htmlString;
            if ((hex.Length != 6 && hex.Length != 8)
                || !uint.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out uint value))
            {
                return Color.black;
            }
            if (hex.Length == 6)
            {
                value = (value << 8) | 0xFF;
            }
            return new Color(((value >> 24) & 0xFF) / 255f, ((value >> 16) & 0xFF) / 255f,
                ((value >> 8) & 0xFF) / 255f, (value & 0xFF) / 255f);
        }

        public static bool IsNullOrEmpty(this string selfStr)
        {
            return string.IsNullOrEmpty(selfStr);
        }
    }

    public static class SerializeHelper
    {
        public static string ToJson<T>(this T obj)
        {
            return JsonConvert.SerializeObject(obj);
        }

        public static T FromJson<T>(this string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}

namespace QFramework.Log
{
    // MainPanel imports this namespace and uses nothing from it; a type makes it exist.
    internal static class NamespaceMarker
    {
    }
}
