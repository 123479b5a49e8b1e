/*
 * Lazily creates one instance of T per closed generic type, using a double-checked lock so that
 * concurrent first calls build it only once; Bill is one such subclass.
 */
namespace valneza.com
{
    public abstract class SingletonPattern<T> where T:new()
    {

        protected SingletonPattern()
        {
        }

        private static T instance;
        
        private static readonly object bill = new object(); // 实现线程同步的辅助对象  

        public static T Instance //成员属性
        {
            get
            {
                if (instance == null) //判断唯一实例是否已经创建  
                {
                    // The second null check inside the lock stops a thread that waited here from
                    // creating a second instance.
                    lock (bill) //完成线程同步功能  
                    {
                        if (instance == null) //判断唯一实例是否已经创建  
                        {
                            instance = new T();
                        }
                    }
                }

                return instance;
            }
        }
    }

    public class Bill:SingletonPattern<Bill>
    {
        public int Sk = 5;
    }
}
