/*
 * Wraps a base component in any number of decorators. Each decorator's Function1 first runs the
 * component it wraps and then adds its own log line, so output follows the nesting from the inside
 * out.
 */
using UnityEngine;
namespace valneza.com
{
    public abstract class Component
    {
        public abstract void Function1();
    }

    public class ApplePhone:Component
    {
        public override void Function1()
        {
            Debug.Log("开始执行具体的对象-苹果手机");
        }
    }

    public abstract class Decorator:Component
    {
        private Component component;

        public Decorator(Component component)
        {
            this.component = component;
        }

        public override void Function1()
        {
            // A null wrapped component is skipped, so only the decorator's own step runs.
            if (component!=null)
            {
                component.Function1();
            }
        }
    }

    public class Sticker : Decorator
    {
        public Sticker(Component p) : base(p)
        {
        }

        public override void Function1()
        {
            // Example: new Accessories(new Sticker(new ApplePhone())).Function1() logs the phone
            // line, then the sticker line, then the accessory line.
            base.Function1();
            AddSticker();
        }

        public void AddSticker()
        {
            Debug.Log("手机有了模了");
        }
    }

    public class Accessories : Decorator
    {
        public Accessories(Component p) : base(p)
        {
        }

        public override void Function1()
        {
            base.Function1();
            AddAccessory();
        }

        public void AddAccessory()
        {
            Debug.Log("手机有了挂件了");
        }
    }
}
