/*
 * Tests the user-code compiler. A C# source with an entry point and two formula functions is
 * compiled and then used in two ways: the entry point is called directly, and the functions are
 * called from formulas. An exception thrown inside user code shows up as the formula's status.
 * Because the compiler writes under TMP, each test sets TMP to a fresh folder and restores it in
 * Dispose.
 */
using System;
using System.IO;
using Obsaro.FormulaEngine;
using Obsaro.FormulaEngine.Code;
using Obsaro.FormulaEngine.Compiler;
using Xunit;

namespace Obsaro.Tests.FormulaEngine
{
    /// <summary>
    /// The compiler writes its solution folders under %TMP%; each test points TMP at a folder of
    /// its own and removes it afterwards.
    /// </summary>
    public class UserCodeTests : IDisposable
    {
        /// <summary>
        /// The attributes mark which methods are exposed: Describe as an entry point, and Twice and
        /// Inverse as functions that formulas can call.
        /// </summary>
        private const string cCode = @"
using System;
using Obsaro.FormulaEngine.Code;
public class RelayScript
{
    [EntryPoint]
    public string Describe(string relay, int zones) { return relay + "" has "" + zones + "" zones""; }

    [Formula]
    public double Twice(double x) { return 2 * x; }

    [Formula]
    public double Inverse(double x) { if (x == 0) throw new DivideByZeroException(); return 1 / x; }
}";

        private readonly string m_sOldTmp;
        private readonly string m_sTmp;

        public UserCodeTests()
        {
            // The old TMP value is kept so Dispose can put it back.
            m_sOldTmp = Environment.GetEnvironmentVariable("TMP");
            // The folder path is built from the temp path before TMP changes, with a 32-digit GUID
            // so tests never share a folder.
            m_sTmp = Path.Combine(Path.GetTempPath(), "UserCodeTests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(m_sTmp);
            Environment.SetEnvironmentVariable("TMP", m_sTmp);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("TMP", m_sOldTmp);
            // The delete is recursive because the compiler leaves whole solution folders behind.
            Directory.Delete(m_sTmp, true);
        }

        private static CompilerResult Compile(string code)
        {
            // Each call builds a solution with one project holding one source file.
            Solution solution = new Solution();
            solution.Name = "UserCodeTests";
            Project project = solution.AddNewProject("Script");
            project.FileSources.Add(new FileSource { Code = code });
            return ObsaroCompiler.Compile(solution);
        }

        [Fact]
        public void SolutionCompilesAndItsEntryPointRunsInTheShadowDomain()
        {
            CompilerResult result = Compile(cCode);

            Assert.Equal(CompilerResult.ResultCode.OK, result.Result);
            // Describe("P1", 3) returns "P1 has 3 zones".
            Assert.Equal("P1 has 3 zones", DynamicCodeConnector.InvokeEntryPoint("Describe", new object[] { "P1", 3 }));
        }

        [Fact]
        public void CodeThatDoesNotCompileReportsItsErrors()
        {
            CompilerResult result = Compile("public class Broken { int x = ; }");

            Assert.Equal(CompilerResult.ResultCode.Error, result.Result);
            Assert.NotEmpty(result.Errors);
        }

        [Fact]
        public void UserFormulasAreCalledFromFormulasAndTheirExceptionsReported()
        {
            // The code must compile first so Twice and Inverse are there for formulas to call.
            Assert.Equal(CompilerResult.ResultCode.OK, Compile(cCode).Result);

            using (FormulaContext context = new FormulaContext("relay"))
            {
                context.IsConnected = true;
                FormulaHolder<double> x = new FormulaHolder<double>();
                x.Symbol = "X";
                context.Formulas.Add(x);
                // X gets its value after it is added, and twice has no symbol of its own.
                x.CurrentValue = 4;
                FormulaHolder<double> twice = new FormulaHolder<double>();
                twice.Formula = "Twice(X) + Inverse(X)";
                context.Formulas.Add(twice);

                // With X = 4: 2 × 4 + 1 / 4 = 8.25.
                Assert.Equal(8.25, twice.CurrentValue, 9);

                // Now X − 4 = 0, so Inverse throws. The formula gets the reflection wrapper's
                // message, not the DivideByZeroException's message.
                twice.Formula = "Inverse(X - 4)";

                Assert.Equal(EFormulaStatus.ErrorInSyncFusionEngineDuringCalculation, twice.Status.StatusCode);
                Assert.Equal("Exception has been thrown by the target of an invocation.", twice.Status.Info);
            }
        }
    }
}
