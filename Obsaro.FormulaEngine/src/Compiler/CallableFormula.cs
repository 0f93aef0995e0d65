using System;
using System.Reflection;

namespace Obsaro.FormulaEngine.Compiler
{
    /// <summary>
    /// This class represents a callable MethodInfo. Instance is the object in
    /// which the method is to be called.
    /// This class is meant to call the entry function oeach formula;
    /// Formula_&lt;FormulaName&gt;
    /// </summary>
    [Serializable]
    public class CallableFormula : CallableMethod
    {
        /// <summary>
        /// Creates a Callable formula
        /// </summary>
        /// <param name="name">Name of the formula</param>
        /// <param name="instance">Instance of the process</param>
        /// <param name="method">The formula method</param>
        public CallableFormula(string name, object instance, MethodInfo method)
        {
            // Name is only a label for tracing. Binding in Invoke uses Method.Name and the runtime
            // type of instance, which must not be null.
            this.Name = name;
            this.Instance = instance;
            this.Method = method;
        }
    }
}
