/*
 * Queues commands and runs them in the order they were added. The queue is then emptied, so each
 * queued command runs once per ExecuteCommand call.
 */
using System.Collections.Generic;
using UnityEngine;

namespace valneza.com
{
    /// <summary>
    /// 命令执行者
    /// </summary>
    public abstract class Invoker
    {
        List<Command> Commands = new List<Command>();

        public void AddCommand(Command theCommand)
        {
            // Duplicates are allowed and run once for each occurrence.
            Commands.Add(theCommand);
        }
        public void ExecuteCommand()
        {
            foreach (var item in Commands)
            {
                item.Execute();
            }
            Commands.Clear();
        }

    }
    public class RealInvoker : Invoker
    {

    }
}
