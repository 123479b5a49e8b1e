/*
 * Originator for snapshots. CreateMemento wraps the current SaveMapping in a ContactMemento and
 * returns it through XmlDeepCopy from PrototypePattern. RestoreMemento passes a memento through
 * the same copy and takes its Back as the new SaveMapping.
 */
using UnityEngine;

namespace valneza.com
{
    public abstract class Initiator<Tdata> : PrototypePattern<ContactMemento<Tdata>>
    {
        public Tdata SaveMapping { get; set; }

        public Initiator(Tdata saveMapping)
        {
            this.SaveMapping = saveMapping;
        }
        /// <summary>
        /// 创建备忘录
        /// </summary>
        /// <returns></returns>
        public ContactMemento<Tdata> CreateMemento()
        {
            return XmlDeepCopy(new ContactMemento<Tdata>(SaveMapping));
        }


        /// <summary>
        /// 恢复备忘
        /// </summary>
        public void RestoreMemento(ContactMemento<Tdata> memento)
        {
            // A null memento leaves SaveMapping unchanged.
            if (memento != null)
            {
                SaveMapping = XmlDeepCopy(memento).Back;
            }
        }
        public abstract void Show();
    }
    public class SavaMappingInitator : Initiator<SaveMapping>
    {
        public SavaMappingInitator(SaveMapping list) : base(list)
        {

        }

        public override void Show()
        {
            // Logs the LanguageKey of the current mapping.
            Debug.Log(SaveMapping.LanguageKey);   
        }
    }
}
