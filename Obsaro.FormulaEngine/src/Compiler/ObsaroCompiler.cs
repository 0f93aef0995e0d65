/*
 * Compiles a solution under one process-wide lock by first recycling the ShadowDomain instance, so
 * each compilation runs in a fresh domain and the previous compiled state is discarded.
 */
namespace Obsaro.FormulaEngine.Compiler
{
  using Obsaro.FormulaEngine.Code;



  public class ObsaroCompiler
  {
    public static CompilerResult Compile(Solution solution)
    {
      lock (LockHelper.LockObject)
      {
        CrossAppDomainSingleton<ShadowDomain>.Recycle();

        return CrossAppDomainSingleton<ShadowDomain>.Instance.Compile(solution);
      }
    }
  }



  /// <summary>
  /// Helper class to provide a lockingobject.
  /// </summary>
  internal static class LockHelper
  {
    internal static readonly object LockObject = new object();
  }
} // namespace Obsaro.FormulaEngine.Compiler
