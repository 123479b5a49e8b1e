/*
 * A director drives any builder through its two build steps in a fixed order, and each builder
 * appends its own parts to the product it holds. The caller then takes the product with GetThing.
 * Thing keeps the parts in a list and logs them in the order they were added.
 */
using System.Collections.Generic;
using UnityEngine;

namespace valneza.com
{
    //导演类
    public abstract class Director<TbuilderChild,Tthing> where TbuilderChild:Builder<Tthing>
    {
        /// <summary>
        /// Part1 always runs before Part2, so for ComputerBuilder1 the product's list holds "cpu1"
        /// then "board1".
        /// </summary>
        public void DirectorBuildThing(TbuilderChild builder)
        {

            builder.BuildThingPart1();
            builder.BuildThingPart2();
        }
    }

    public class ComputerDirector : Director<Builder<Computer>, Computer>
    {
        
    }

    public class Computer : Thing<string>
    {
        
    }

    public class ComputerBuilder1:Builder<Computer>
    {
        /// <summary>
        /// One product per builder instance: GetThing returns this same object each time, and
        /// running the director again appends a second pair of parts to it.
        /// </summary>
        private Computer c = new Computer();
        public override void BuildThingPart1()
        {
            c.AddPart("cpu1");
            
        }

        public override void BuildThingPart2()
        {
            c.AddPart("board1");
        }

        public override Computer GetThing()
        {
            return c;
        }
    }
    
    public class ComputerBuilder2:Builder<Computer>
    {
        private Computer c = new Computer();
        public override void BuildThingPart1()
        {
            c.AddPart("cpu2");
            
        }

        public override void BuildThingPart2()
        {
            c.AddPart("board2");
            
        }

        public override Computer GetThing()
        {
            return c;
        }
    }
    
    
    
    
    
    public abstract class Builder<Tthing>
    {
        public abstract void BuildThingPart1();
        public abstract void BuildThingPart2();
        public abstract Tthing GetThing();
        
    }
    //被创建的对象
    public abstract class Thing<TdataType>
    {
        private IList<TdataType> parts = new List<TdataType>();
        public void AddPart(TdataType part)
        {
            parts.Add(part);
        }
        public void ShowParts()
        {
            Debug.Log("事物开始组装");
            foreach (var part in parts)
            {
                Debug.Log(part+"组件组装好了");
            }
            Debug.Log("事物组装好了");
        }
    }
}
