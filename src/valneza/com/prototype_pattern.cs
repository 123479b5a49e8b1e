/*
 * Offers two ways to copy an object. ShallowCopy clones fields one level deep, while XmlDeepCopy
 * round-trips any value through XML in memory to get an independent copy. TestMonkey, with its
 * nested TestDog, works with both.
 */
using System.IO;
using System.Xml.Serialization;
using Debug = UnityEngine.Debug;


namespace valneza.com
{

    public class TestDog
    {
        public int age;
        public string name;

        public TestDog(int age, string name)
        {
            this.age = age;
            this.name = name;
        }
        

        public TestDog()
        {
        }
    }
    
    public class TestMonkey:PrototypePattern<TestMonkey>
    {
        public int age;
        public string name;
        public TestDog bill = new TestDog(33, "billgate");

        public TestMonkey(string name, int age)
        {
            this.age = age;
            this.name = name;
        }
        

        public TestMonkey()
        {
        }

        public void PrintBill()
        {
            Debug.Log(bill.name+"  "+bill.age);
        }
    }
    public abstract class PrototypePattern<T> where T : class
    {
        public T ShallowCopy()
        {
            // MemberwiseClone copies references as they are, so a shallow copy of a TestMonkey
            // shares its TestDog: changing copy.bill.age also changes the original's.
            return (T)MemberwiseClone();
        }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor and copies only public fields and
        /// properties; TestDog and TestMonkey both provide such a constructor.
        /// </summary>
        public T0 XmlDeepCopy<T0>(T0 t)
        {
            XmlSerializer formatter = new XmlSerializer(typeof(T0));
            using (MemoryStream stream = new MemoryStream())
            {
                //元对象序列化为XML 并保存到内存流内
                formatter.Serialize(stream, t);
                //将重复置流的起始位置为0
                stream.Position = 0;
                //反序列化到新对象 恢复成对对象
                return (T0)formatter.Deserialize(stream);
            }
        }
    }
}
