/*
 * Strategy base with two int strategies that ignore their input and return constants: Stragety1
 * gives 3 and Stragety2 gives 2.
 */
namespace valneza.com
{
    public abstract class IStragety<T>
    {
        public abstract T Calculate(T value);
    }

    public class Stragety1 : IStragety<int>
    {
        public override int Calculate(int value)
        {
            return 3;
        }
    }
    public class Stragety2 : IStragety<int>
    {
        public override int Calculate(int value)
        {
            return 2;
        }
    }
}
