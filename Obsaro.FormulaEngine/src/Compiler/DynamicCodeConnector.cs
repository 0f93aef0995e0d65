/*
 * Provides a static facade over the shared ShadowDomain instance obtained from
 * CrossAppDomainSingleton, plus an instance method that registers formula wrappers for a compiled
 * solution. Every static call takes the lock on LockHelper.LockObject before forwarding, so calls
 * on threads sharing that lock run one at a time.
 */
using System;
using System.Collections.Generic;
using Obsaro.FormulaEngine.Code;

namespace Obsaro.FormulaEngine.Compiler
{
    /// <summary>
    /// The dynamic code connectors adds the capability to add additional types of
    /// formulas to a compiled code solution - by generating the required wrapper classes.
    /// 
    /// At this moment it only supports Syncfusion EE Formulas. 
    /// </summary>
    public class DynamicCodeConnector
    {
        public void Connect(CompiledSolution solution)
        {
            // Only the Syncfusion generator runs here. It records wrapper compile errors on the
            // solution instead of throwing.
            SyncFusionWrapperGenerator syncFusionGenerator = new SyncFusionWrapperGenerator();
            syncFusionGenerator.Connect(solution);
        }

        public static object InvokeFormula(String name, Object[] args)
        {
            lock (LockHelper.LockObject)
            {
                // Name and arguments are passed through unchanged. The lock is held for the whole
                // call, including the work done inside the shadow domain.
                return CrossAppDomainSingleton<ShadowDomain>.Instance.InvokeFormula(name, args);
            }
        }

        public static object InvokeEntryPoint(String name, Object[] args)
        {
            lock (LockHelper.LockObject)
            {
                return CrossAppDomainSingleton<ShadowDomain>.Instance.InvokeEntryPoint(name, args);
            }
        }

        public static List<string> GetListOfAvailableFormulas()
        {
            lock (LockHelper.LockObject)
            {
                return CrossAppDomainSingleton<ShadowDomain>.Instance.GetListOfAvailableFormulas();
            }
        }

        public static List<string> GetListOfAvailableEntryPoints()
        {
            lock (LockHelper.LockObject)
            {
                return CrossAppDomainSingleton<ShadowDomain>.Instance.GetListOfAvailableEntryPoints();
            }
        }

        public static string Calculate(string formula)
        {
            string result = String.Empty;
            lock (LockHelper.LockObject)
            {
                result = CrossAppDomainSingleton<ShadowDomain>.Instance.Calculate(formula);
            }
            return result;
        }
         
    }
}
