using System;
using System.Collections.Generic;
using Ads;
using QFramework;
using UnityEngine;

namespace valneza.com
{
    /// <summary>
    /// Holds the one save mapping of the game and writes it to PlayerPrefs; also keeps the language
    /// table, plays rewarded ads and records the time and level at the end of a match.
    /// </summary>
    public class MySaveManager : MonoSingleton<MySaveManager>
    {
        //存档数据，Load之前是默认值
        public SaveMapping SaveMapping = new SaveMapping();

        //语言表：编号 -> 每种语言的文本（LanguageKey 0-12）
        Dictionary<int, string[]> languageList = new Dictionary<int, string[]>();

        public SaveMapping GetSaveMapping()
        {
            return SaveMapping;
        }

        public void Load()
        {
            SaveMapping = SaveMapping.Load();
        }

        public void Save()
        {
            SaveMapping.Save();
            PlayerPrefs.Save();
        }

        /// <summary>
        /// Reads Resources/LanguageList: one line per text, the id first and then one column for
        /// each LanguageKey, separated by commas. Lines that do not start with a number (the
        /// header) are skipped.
        /// </summary>
        public void LoadLanguageList()
        {
            languageList.Clear();
            TextAsset table = Resources.Load<TextAsset>("LanguageList");
            foreach (string line in table.text.Split('\n'))
            {
                string[] cells = line.TrimEnd('\r').Split(',');
                int id;
                if (!int.TryParse(cells[0], out id))
                {
                    continue;
                }
                string[] texts = new string[cells.Length - 1];
                Array.Copy(cells, 1, texts, 0, texts.Length);
                languageList[id] = texts;
            }
        }

        /// <summary>
        /// The text of that id in the language of SaveMapping.LanguageKey; an id not in the table
        /// throws.
        /// </summary>
        public string ReturnLanguageMessage(int id)
        {
            return languageList[id][SaveMapping.LanguageKey];
        }

        /// <summary>
        /// Plays a rewarded video; onFinished runs once it has been watched to the end.
        /// </summary>
        public void PlayAdVideo(Action onFinished)
        {
            RewardedVideo.Show(onFinished);
        }

        /// <summary>
        /// Stores now as the time of the last match (the start of the away time) and saves.
        /// </summary>
        public void RecordNowTimestampAndSave()
        {
            SaveMapping.TimestampMinutes = MyTool.GetUnixStartToNowTimeTotalMinutes();
            Save();
        }

        /// <summary>
        /// A won match moves the player to the next level, up to Consts.MaxGameLevel.
        /// </summary>
        public void GameWinUpdateCurrentLevel()
        {
            if (SaveMapping.CurrentGameLevel.Value < Consts.MaxGameLevel)
            {
                SaveMapping.CurrentGameLevel.Value++;
            }
            Save();
        }

        /// <summary>
        /// Grows with the game's progress: a tenth of maxValue at the start, maxValue at
        /// Consts.MaxGameLevel (effects get bigger as the levels go up).
        /// </summary>
        public float GetFloatScaleFactorOfGameProgress(float maxValue)
        {
            float progress = Mathf.Clamp01((float)SaveMapping.CurrentGameLevel.Value / Consts.MaxGameLevel);
            return Mathf.Lerp(maxValue * 0.1f, maxValue, progress);
        }
    }
}
