// Stand-in for QFramework ResKit (ResMgr, IRes, ResSearchRule): a table of resources loaded with
// Resources.Load and keyed by asset name, plus a small runner for IEnumeratorTask coroutines.
using System.Collections.Generic;
using UnityEngine;

namespace QFramework
{
    public interface IRes
    {
        string AssetName { get; }
        Object Asset { get; }
        int RefCount { get; }
    }

    public class ResSearchRule
    {
        public ResSearchRule(string assetName)
        {
            AssetName = assetName;
        }

        public string AssetName { get; private set; }
    }

    public class ResMgr : MonoSingleton<ResMgr>
    {
        private class Res : IRes
        {
            public Res(string assetName)
            {
                AssetName = assetName;
                Asset = Resources.Load<Object>(assetName);
            }

            public string AssetName { get; private set; }
            public Object Asset { get; private set; }
            public int RefCount { get; private set; }
        }

        // QFramework runs at most this many IEnumeratorTask coroutines at once; the rest wait in line.
        private const int MaxCoroutineCount = 8;

        private readonly Dictionary<string, IRes> mTable = new Dictionary<string, IRes>();
        private readonly Queue<IEnumeratorTask> mWaitingTasks = new Queue<IEnumeratorTask>();
        private int mRunningTaskCount;
        private bool mIsResMapDirty;

        public static void Init()
        {
            Instance.InitResMgr();
        }

        /// <summary>
        /// Starts from an empty resource table.
        /// </summary>
        public void InitResMgr()
        {
            mTable.Clear();
            mIsResMapDirty = false;
        }

        /// <summary>
        /// Number of resources in the table.
        /// </summary>
        public int Count => mTable.Count;

        /// <summary>
        /// The resource the rule names; with createNew, one is loaded and added when missing.
        /// </summary>
        public IRes GetRes(ResSearchRule rule, bool createNew = false)
        {
            if (mTable.TryGetValue(rule.AssetName, out IRes res))
            {
                return res;
            }
            if (!createNew)
            {
                return null;
            }
            res = new Res(rule.AssetName);
            mTable[rule.AssetName] = res;
            return res;
        }

        /// <summary>
        /// Drops every resource nobody retains.
        /// </summary>
        public void RemoveUnusedRes()
        {
            var unused = new List<string>();
            foreach (KeyValuePair<string, IRes> pair in mTable)
            {
                if (pair.Value.RefCount <= 0)
                {
                    unused.Add(pair.Key);
                }
            }
            foreach (string name in unused)
            {
                mTable.Remove(name);
            }
            mIsResMapDirty = false;
        }

        /// <summary>
        /// Asks for RemoveUnusedRes at the next Update.
        /// </summary>
        public void ClearOnUpdate()
        {
            mIsResMapDirty = true;
        }

        public void PushIEnumeratorTask(IEnumeratorTask task)
        {
            mWaitingTasks.Enqueue(task);
            TryStartNextTask();
        }

        private void TryStartNextTask()
        {
            while (mRunningTaskCount < MaxCoroutineCount && mWaitingTasks.Count > 0)
            {
                IEnumeratorTask task = mWaitingTasks.Dequeue();
                mRunningTaskCount++;
                StartCoroutine(task.DoLoadAsync(OnTaskFinished));
            }
        }

        private void OnTaskFinished()
        {
            mRunningTaskCount--;
            TryStartNextTask();
        }

        private void Update()
        {
            if (mIsResMapDirty)
            {
                RemoveUnusedRes();
            }
        }
    }
}
