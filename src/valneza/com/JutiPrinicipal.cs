/*
 * Two handlers for an int chain of responsibility that behave the same apart from their log text.
 * A request at or below the handler's range is handled there. Otherwise it goes to the next
 * handler, and it is dropped when there is none.
 */
using UnityEngine;

namespace valneza.com
{
    /// <summary>
    /// 具体的处理人员
    /// </summary>
    public class JutiPrinicipal : IPrincipal<int>
    {
        public JutiPrinicipal(int range,IPrincipal<int> nexPrinicipal) : base(range,nexPrinicipal)
        {

        }

        public override void Action()
        {
            Debug.Log("JutiPrinicipal处理");
        }

        public override void Request(int theRange)
        {
            // Example: for a chain of range 10 followed by range 50, 7 is handled by the first
            // link, 30 by the second and 80 by neither.
            if (theRange <= range)
            {
                Action();
            }
            else if (this.NextPrincipal != null)
            {
                // Only this branch forwards; a handled request stops at this link.
                this.NextPrincipal.Request(theRange);
            }
        }
    }

    /// <summary>
    /// 具体的处理人员
    /// </summary>
    public class JutiPrinicipal2 : IPrincipal<int>
    {
        public JutiPrinicipal2(int range, IPrincipal<int> nexPrinicipal) : base(range, nexPrinicipal)
        {

        }

        public override void Action()
        {
            Debug.Log("JutiPrinicipal2处理");
        }
        public override void Request(int theRange)
        {
            if (theRange <= range)
            {
                Action();
            }
            else if (this.NextPrincipal != null)
            {
                this.NextPrincipal.Request(theRange);
            }
        }
    }
}
