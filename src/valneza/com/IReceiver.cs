namespace valneza.com
{
    /// <summary>
    /// 命令接受者: carries out the text of a command.
    /// </summary>
    public interface IReceiver
    {
        void Action(string command);
    }
}
