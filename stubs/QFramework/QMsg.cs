// Stand-in for QFramework QMsg events (QMsg, OnEvent, IManager, QMonoBehaviour, QMgrBehaviour): one
// global table id -> receivers, so a message sent by any behaviour reaches every ProcessMsg registered for its id.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace QFramework
{
    public delegate void OnEvent(int key, params object[] param);

    public class QMsg
    {
        public int EventID { get; }

        public QMsg(int eventId)
        {
            EventID = eventId;
        }
    }

    public interface IManager
    {
    }

    public abstract class QMonoBehaviour : MonoBehaviour
    {
        /// <summary>The one table behind every behaviour and manager: event id -> (owner, callback).</summary>
        internal static readonly ReceiverTable<int, OnEvent> mEventTable = new ReceiverTable<int, OnEvent>();
        private readonly List<int> mCachedEventIds = new List<int>();

        public abstract IManager Manager { get; }

        /// <summary>
        /// Entry point of a message: the first argument, when it is a QMsg, goes to ProcessMsg, but
        /// only while the object is active in the hierarchy.
        /// </summary>
        public void Process(int eventId, params object[] msgs)
        {
            if (!gameObject.activeInHierarchy)
            {
                return;
            }
            QMsg msg = msgs != null && msgs.Length > 0 ? msgs[0] as QMsg : null;
            ProcessMsg(eventId, msg);
        }

        protected virtual void ProcessMsg(int eventId, QMsg msg)
        {
        }

        public void RegisterEvent<T>(T eventId) where T : IConvertible
        {
            int id = Convert.ToInt32(eventId);
            if (!mCachedEventIds.Contains(id))
            {
                mCachedEventIds.Add(id);
            }
            mEventTable.Register(id, this, Process);
        }

        public void SendEvent<T>(T eventId) where T : IConvertible
        {
            SendMsg(new QMsg(Convert.ToInt32(eventId)));
        }

        public void SendMsg(QMsg msg)
        {
            mEventTable.Send(msg.EventID, callback => callback(msg.EventID, msg));
        }

        public virtual void Show()
        {
            gameObject.SetActive(true);
            OnShow();
        }

        protected virtual void OnShow()
        {
        }

        public virtual void Hide()
        {
            OnHide();
            gameObject.SetActive(false);
        }

        protected virtual void OnHide()
        {
        }

        protected virtual void OnDestroy()
        {
            OnBeforeDestroy();
            foreach (int id in mCachedEventIds)
            {
                mEventTable.UnRegister(id, this, null);
            }
            mCachedEventIds.Clear();
        }

        protected virtual void OnBeforeDestroy()
        {
        }
    }

    /// <summary>
    /// A manager: its own registrations (id -> OnEvent) go to the same global table.
    /// </summary>
    public abstract class QMgrBehaviour : QMonoBehaviour, IManager
    {
        public virtual int ManagerId => 0;

        public override IManager Manager => this;

        public virtual void Init()
        {
        }

        public void RegisterEvent<T>(T msgId, OnEvent process) where T : IConvertible
        {
            mEventTable.Register(Convert.ToInt32(msgId), this, process);
        }

        public void UnRegistEvent<T>(T msgEvent, OnEvent process) where T : IConvertible
        {
            mEventTable.UnRegister(Convert.ToInt32(msgEvent), this, process);
        }
    }
}
