/*
 * Second receiver; logs the received parameter with its own prefix.
 */
using System;
using UnityEngine;

namespace valneza.com
{
    public class Receiver2 : IReceiver
    {
        public void Action(string Param)
        {
           Debug.Log("Receiver2.Action:Command[" + Param + "]");
        }
    }
}
