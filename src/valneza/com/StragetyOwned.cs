/*
 * Holds a strategy and forwards Calculate to it, so replacing currentStragety changes the result.
 * For example, JutiStOwned with Stragety1 returns 3 for any input, and 2 after switching to
 * Stragety2.
 */
namespace valneza.com
{
    /// <summary>
    /// 抽象拥有者
    /// </summary>
    public abstract class StragetyOwned<T>
    {
        public IStragety<T> currentStragety;

        public StragetyOwned(IStragety<T> currentStragety)
        {
            this.currentStragety = currentStragety;
        }

        public T Calculate(T value)
        {
            return currentStragety.Calculate(value);
        }
    }
    /// <summary>
    /// 拥有者
    /// </summary>
    public class JutiStOwned : StragetyOwned<int>
    {
        public JutiStOwned(IStragety<int> stragety) : base(stragety)
        {

        }

    }
}
