using System;
using System.Reflection;

namespace Obsaro.FormulaEngine.Compiler
{
    /// <summary>
    /// This class represents a callable MethodInfo. Instance is the object in
    /// which the method is to be called.
    /// This class is meant to call the entry function oeach formula;
    /// Execute_&lt;FormulaName&gt;
    /// </summary>
    [Serializable]
    public class CallableEntryPoint : CallableMethod
    {
        /// <summary>
        /// Creates a callable entry point
        /// </summary>
        /// <param name="name">The name of the entry point</param>
        /// <param name="instance">Instance of the process</param>
        /// <param name="method">The entry point method</param>
        public CallableEntryPoint(string name, object instance, MethodInfo method)
        {
            // Name is used only in trace output. Invoke calls the method named by Method.Name on
            // the runtime type of instance, so instance must not be null.
            this.Name = name;
            this.Instance = instance;
            this.Method = method;
        }        
    }
}
