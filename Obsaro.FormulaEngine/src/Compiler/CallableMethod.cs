using System;
using System.Diagnostics;
using System.Reflection;

namespace Obsaro.FormulaEngine.Compiler
{
    /// <summary>
    /// This class represents a callable MethodInfo.
    /// </summary>
    [Serializable]
    public abstract class CallableMethod
    {
        private object m_oInstance;

        /// <summary>
        /// This is a label for trace output only and need not match Method.Name.
        /// </summary>
        private string m_sName;

        private MethodInfo m_oMethod;

        /// <summary>
        /// Gets or sets the name of this Callable method.
        /// </summary>
        public string Name
        {
            get
            {
                return m_sName;
            }
            set
            {
                m_sName = value;
            }
        }

        /// <summary>
        /// Gets the instances where this method is to be called.
        /// </summary>
        public object Instance
        {
            get
            {
                return m_oInstance;
            }
            set
            {
                m_oInstance = value;
            }
        }

        /// <summary>
        /// Gets the MethodInfo of this callable method.
        /// </summary>
        public MethodInfo Method
        {
            get
            {
                return m_oMethod;
            }
            set
            {
                m_oMethod = value;
            }
        }

        /// <summary>
        /// Invokes the method in the Instance of this object,
        /// an returns the return value of that method.
        /// </summary>
        /// <param name="args">An array with the parameters to the method (all values are objects).</param>
        /// <returns></returns>
        public object Invoke(object[] args)
        {
            string args2string = args == null ? string.Empty : args.ToString();

            // A trace line is written on every invocation, before the call is made.
            Trace.WriteLine("Invoking CallableMethod '" + Name + "' with args: "
                + args2string + ".");

            try
            {
                // The method is bound by name against the runtime type of Instance, so an overload
                // is chosen from args and the MethodInfo is not invoked directly. A null Instance
                // or Method fails here before any formula code runs.
                return Instance.GetType().InvokeMember(
                    Method.Name,
                    BindingFlags.InvokeMethod,
                    null,
                    Instance,
                    args);
            }
            catch (TargetInvocationException tie)
            {
                // this is the entry point to all the exceptions thrown by a formula
                // we want to callers to be unaware that a TargetInvocationException is returned
                // rather than an actual exception thrown by the called code
                throw tie.InnerException;
            }
        }        
    }
}
