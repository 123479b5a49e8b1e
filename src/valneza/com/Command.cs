/*
 * Command objects that bind a command string to a receiver; Execute hands that string to the
 * receiver's Action. The two concrete commands only forward to the base behavior, so they differ
 * only by type.
 */
using System;

namespace valneza.com
{
    public abstract class Command
    {
        private IReceiver receiver;
        private string command;

        public Command(string command, IReceiver receiver)
        {
            this.receiver = receiver;
            this.command = command;
        }
        /// <summary>
        /// Both the receiver and the text are fixed at construction and cannot be changed
        /// afterwards.
        /// </summary>
        public virtual void Execute()
        {
            receiver.Action(command);
        }

    }
    public class ConcreteConmand1 : Command
    {
        public ConcreteConmand1(string command, IReceiver receiver) : base(command, receiver)
        {
           
        }

        public override void Execute()
        {
           base.Execute();
        }
    }
    public class ConcreteConmand2 : Command
    {
        public ConcreteConmand2(string command, IReceiver receiver) : base(command, receiver)
        {

        }

        public override void Execute()
        {
            base.Execute();
        }
    }
}
