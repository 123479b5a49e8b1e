/*
 * Plain data holder with an array of doubles and an integer, used as memento data by
 * ShijiCaretaker.
 */
namespace valneza.com
{
    public class SaveMapping2
    {
        public double[] kk;
        public int age;
    }
}
