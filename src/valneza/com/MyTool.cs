using System;
using System.Collections.Generic;
using DG.Tweening;
using QFramework;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace valneza.com
{
    /// <summary>
    /// Small helpers shared by the game: sums for costs and enemy HP, random picks, short number
    /// texts, rule cycles keyed by name, paused reusable tweens, time stamps and scene reloads.
    /// </summary>
    public static class MyTool
    {
        //每个键当前走到规则数组的第几项
        static readonly Dictionary<string, int> ruleIndexes = new Dictionary<string, int>();

        //数字缩写的单位
        static readonly string[] shortUnits = { "", "K", "M", "B", "T", "Q" };

        /// <summary>
        /// Sum of constant * 1 + constant * 2 + ... + constant * level, the cost of all levels up to
        /// this one: GetTheSum(300, 3) = 300 + 600 + 900 = 1800.
        /// </summary>
        public static long GetTheSum(int constant, int level)
        {
            return (long)constant * level * (level + 1) / 2;
        }

        /// <summary>
        /// True with the given chance (0 to 1): CanBirth(0.6f) is true six times in ten.
        /// </summary>
        public static bool CanBirth(float chance)
        {
            return UnityEngine.Random.Range(0f, 1f) < chance;
        }

        public static T GetArrayRandomItem<T>(T[] array)
        {
            return array[UnityEngine.Random.Range(0, array.Length)];
        }

        /// <summary>
        /// 1 or -1 with even odds; isNegative tells which.
        /// </summary>
        public static int GetRandomOneOrNegativeOne(out bool isNegative)
        {
            isNegative = UnityEngine.Random.Range(0, 2) == 0;
            return isNegative ? -1 : 1;
        }

        /// <summary>
        /// The items of the array in turn, one per call, starting again at the first after the last;
        /// each key keeps its own place until ResetRuleThing(key).
        /// </summary>
        public static T GetRuleThing<T>(this T[] array, string key)
        {
            int index;
            ruleIndexes.TryGetValue(key, out index);
            ruleIndexes[key] = index + 1;
            return array[index % array.Length];
        }

        /// <summary>
        /// The next GetRuleThing under this key starts again at the first item.
        /// </summary>
        public static void ResetRuleThing(this string key)
        {
            ruleIndexes.Remove(key);
        }

        /// <summary>
        /// Whole numbers below 1000 as they are; larger ones cut to two decimals with a unit:
        /// 1234 gives "1.23K", 2500000 gives "2.5M", 1000 gives "1K".
        /// </summary>
        public static string GetShortForNumber(long number)
        {
            if (number < 0)
            {
                return "-" + GetShortForNumber(-number);
            }
            int unit = 0;
            decimal value = number;
            while (value >= 1000 && unit < shortUnits.Length - 1)
            {
                value /= 1000;
                unit++;
            }
            value = Math.Truncate(value * 100) / 100;
            return value.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture) + shortUnits[unit];
        }

        /// <summary>
        /// The level shown, never above max; atMax is true once the level has reached max.
        /// </summary>
        public static int MaxLevelFixed(int level, int max, out bool atMax)
        {
            atMax = level >= max;
            return atMax ? max : level;
        }

        /// <summary>
        /// Keeps the tween alive after it completes and paused until played, so it can be played
        /// forwards and backwards again and again.
        /// </summary>
        public static Tween GetNoKillNoRunTween(Tween tween)
        {
            return tween.SetAutoKill(false).Pause();
        }

        /// <summary>
        /// Kills the tween (no callbacks of completion run) and gives null to store in its place.
        /// </summary>
        public static Tween StopTween(this Tween tween)
        {
            tween.Kill();
            return null;
        }

        /// <summary>
        /// The first whole number written in the text: "AssistantLaserWeapon3" gives 3; 0 when there
        /// is none.
        /// </summary>
        public static int GetNumberByString(string text)
        {
            int start = 0;
            while (start < text.Length && !char.IsDigit(text[start]))
            {
                start++;
            }
            int end = start;
            while (end < text.Length && char.IsDigit(text[end]))
            {
                end++;
            }
            return end > start ? int.Parse(text.Substring(start, end - start)) : 0;
        }

        /// <summary>
        /// A random vector with both parts between -1 and 1.
        /// </summary>
        public static Vector2 GetRandomVector2()
        {
            return new Vector2(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f));
        }

        /// <summary>
        /// Whole minutes from 1970-01-01 (UTC) to now.
        /// </summary>
        public static int GetUnixStartToNowTimeTotalMinutes()
        {
            return (int)(DateTimeOffset.UtcNow.ToUnixTimeSeconds() / 60);
        }

        /// <summary>
        /// Puts the transform at its parent's origin, unturned and at scale one.
        /// </summary>
        public static void LocalUniformization(Transform transform)
        {
            transform.localPosition = Vector3.zero;
            transform.localRotation = Quaternion.identity;
            transform.localScale = Vector3.one;
        }

        /// <summary>
        /// Picks the sprite by how far the current level is towards the max level: with 4 sprites,
        /// levels below 250 give the first and levels from 750 the last.
        /// </summary>
        public static Sprite GetSpriteWithCurrentSceneLevelAndMaxLevelRate(Sprite[] sprites)
        {
            int level = MonoSingleton<MySaveManager>.Instance.SaveMapping.CurrentGameLevel.Value;
            int index = (int)((float)level / Consts.MaxGameLevel * sprites.Length);
            return sprites[Mathf.Clamp(index, 0, sprites.Length - 1)];
        }

        /// <summary>
        /// Loads the scene that is playing again, to retry the level.
        /// </summary>
        public static void LoadCurrentSceneLevel()
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }

        /// <summary>
        /// All levels are played in the one scene, and the level number lives in the save (raised
        /// by MySaveManager.GameWinUpdateCurrentLevel), so the next level is that scene loaded
        /// again.
        /// </summary>
        public static void LoadNextSceneLevel()
        {
            LoadCurrentSceneLevel();
        }
    }
}
