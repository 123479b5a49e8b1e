/*
 * A facade holding two subsystems: FunctionBig1 calls Function1 on the first subsystem and then on
 * the second, so one call drives both. JutiAppearance passes its pair straight to the base without
 * adding behavior.
 */
using UnityEngine;

namespace valneza.com
{
    public  abstract class Appearance
    {
        private Subsystem system1;
        private Subsystem system2;

        public Appearance(Subsystem system1, Subsystem system2)
        {
            this.system1 = system1;
            this.system2 = system2;
        }

        public virtual void FunctionBig1()
        {
            // Both subsystems must be non-null here; the constructor stores whatever it is given.
            system1.Function1();
            system2.Function1();
        }
    }
    
    public class JutiAppearance:Appearance
    {
        public JutiAppearance(Subsystem s1, Subsystem s2) : base(s1, s2)
        {
        }
    }

    public abstract class Subsystem
    {
        public abstract void Function1();
    }

    public class System1:Subsystem
    {
        public override void Function1()
        {
            Debug.Log("system1");
        }
    }
    public class System2:Subsystem
    {
        public override void Function1()
        {
            Debug.Log("system2");
        }
    }
}
