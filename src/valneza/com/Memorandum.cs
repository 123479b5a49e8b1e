/*
 * Memento that holds a snapshot value in Back, and a caretaker that stores mementos under string
 * names. ShijiCaretaker fixes the data type to SaveMapping2.
 */
using System.Collections.Generic;

namespace valneza.com
{
    public class ContactMemento<Tdata>
    {
         public Tdata Back { get; set; }
        /// <summary>
        /// Leaves Back at the default value of Tdata until it is set.
        /// </summary>
        public ContactMemento()
        {
           
        }
        public ContactMemento(Tdata saveMapping2s)
        {
            this.Back = saveMapping2s;
        }
    }

    /// <summary>
    /// 备忘管理者
    /// </summary>
    public abstract class Caretaker<Tdata>
    {
        public Dictionary<string, ContactMemento<Tdata>> MemoryDic { get; set; }
        public Caretaker()
        {
            MemoryDic = new Dictionary<string, ContactMemento<Tdata>>();
        }
    }
    public class ShijiCaretaker : Caretaker<SaveMapping2>
    {
    }
}
