/*
 * Receiver that logs the command string it gets, wrapped in a fixed prefix and brackets.
 */
using System;
using UnityEngine;

namespace valneza.com
{
    /// <summary>
    /// 命令接受者
    /// </summary>
    public class Receiver1 : IReceiver
    {
        public void Action(string command)
        {
            Debug.Log("Receiverl.Action:Command[" + command + "]");
        }
    }
}
